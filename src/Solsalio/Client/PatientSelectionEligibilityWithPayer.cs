/*
 * Shows a modal two-grid picker in which the user chooses patient/payer pairs for an eligibility
 * batch. Display fetches one list of filter rows from the server. LoadCombos fills five cascading
 * combos from those rows: receiver format, payer, counselor, phase and site group.
 * LoadAvailableGrid then filters the same rows locally into the left-hand list. The Add and Remove
 * paths move items between the left and right lists and rebind both grids, and Display returns the
 * right-hand list when the form closes. The mbLoading flag and the temporarily detached handlers
 * stop the cascade from reloading the grid before every combo holds a value, and each UI handler
 * shows errors instead of rethrowing them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.Controls;
using Tortara.Framework.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using static Tortara.Framework.Controls.NButton;

namespace Solsalio.Client
{
	/// <summary>
	/// Modal picker for patient/payer pairs for one eligibility batch. The available list is
	/// filtered locally from rows fetched once, and the selected list is what Display returns.
	/// </summary>
	public class PatientSelectionEligibilityWithPayer
		: System.Windows.Forms.Form
	{
		/// <summary>
		/// Recorded in every TortaraException call stack raised from this form.
		/// </summary>
		public string CLASS_NAME = "PatientSelectionEligibilityWithPayer";
		private PatientSelections patientSelection;
		/// <summary>
		/// Each row carries patient, payer, receiver format, counselor, phase type and clinic group
		/// fields. The combos group these rows by one ID each, and LoadAvailableGrid turns the
		/// matching rows into PatientPayerItem entries.
		/// </summary>
		private List<BillingPatientSelectFilter> billingPatientSelectFilter;

		#region Protected Members
		protected NPanel pnlTop;
		protected NPanel pnlBottom;
		protected NPanel pnlMiddle;
		protected NButton btnOK;
		protected NButton btnCancel;
		#endregion Protected Members


		#region Private Members
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// The left-hand grid's list. It is rebuilt on every filter change and never holds a Key
		/// already in SelectedCollection.
		/// </summary>
		protected List<PatientPayerItem> AvailableCollection;
		/// <summary>
		/// The right-hand grid's list, and the value Display returns.
		/// </summary>
		protected List<PatientPayerItem> SelectedCollection;
		/// <summary>
		/// This holds items that BindAvailableGrid moves into the selected list whenever their Key
		/// shows up in a rebuilt available list. Display creates it empty, and after a Remove it
		/// refers to the same list object as SelectedCollection.
		/// </summary>
		protected List<PatientPayerItem> savedCollection;
		/// <summary>
		/// Column settings for the left grid, one slot per AvailableGridColumn value.
		/// InitAvailableGrid fills it and BindAvailableGrid applies it after each bind.
		/// </summary>
		private ColumnInfo[] AvailableGridColumnInfo;
		/// <summary>
		/// Column settings for the right grid, one slot per selectedGridColumn value.
		/// InitSelectedGrid fills it and BindSelectedGrid reads it.
		/// </summary>
		private ColumnInfo[] selectedGridColumnInfo;
		/// <summary>
		/// This is the size of AvailableGridColumnInfo, set to 5 by InitAvailableGrid.
		/// </summary>
		private int AvailableGridColumnCount;
		/// <summary>
		/// This is the size of selectedGridColumnInfo, set to 5 by InitSelectedGrid.
		/// </summary>
		private int selectedGridColumnCount;
		/// <summary>
		/// These are reassigned on every rebind and must be read again after each one.
		/// </summary>
		protected CurrencyManager cmAvailable = null;
		/// <summary>
		/// Remove reads Position, Current and Count from this manager before it changes
		/// SelectedCollection.
		/// </summary>
		protected CurrencyManager cmSelected = null;
		#endregion Private Members


		#region Protected Members, Properties & Enums
		/// <summary>
		/// Display stores its parent argument here, but the server fetch reads parent.Server
		/// directly.
		/// </summary>
		protected SdiForm parentForm;
		protected NGroupBox grpGrid;
		/// <summary>
		/// This grid is bound to SelectedCollection, and a double-click on it runs Remove.
		/// </summary>
		protected NGrid grdSelected;
		private Xceed.Grid.DataRow dataRowTemplate2;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle1;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle2;
		private Xceed.Grid.ColumnManagerRow columnManagerRow2;
		/// <summary>
		/// This grid is bound to AvailableCollection, and a double-click on it runs Add.
		/// </summary>
		protected NGrid grdAvailable;
		private Xceed.Grid.DataRow dataRow1;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle3;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle4;
		private Xceed.Grid.ColumnManagerRow columnManagerRow3;
		protected NLabel lblSelected;
		protected NLabel lblAvailable;
		private NButton btnRemoveAll;
		private NButton btnRemove;
		private NButton btnAddAll;
		private NButton btnAdd;
		protected NPanel pnlDetail;
		protected Tortara.Framework.Common.CodeTable ctCodeTables;
		protected NCheckBox chkInactive;
		protected NGroupBox grpSearch;
		protected NLabel lblPhase;
		protected NLabel lblCounselor;
		protected NStandardCombo cboCounselor;
		protected NStandardCombo cboPhase;
		/// <summary>
		/// LoadAvailableGrid reads this box to decide whether inactive patients pass the filter,
		/// and its CheckedChanged handler reloads the grid.
		/// </summary>
		protected NCheckBox chkIncludeInactive;
		/// <summary>
		/// The designer sets this box to force upper case. Its text filters the available list by
		/// name or display ID on every change.
		/// </summary>
		protected TextBox txtPatientName;
		private Label lblName;
		/// <summary>
		/// Guards the SelectedIndexChanged and CheckedChanged handlers against reloading the grid
		/// while the combos are being filled.
		/// </summary>
		protected bool mbLoading;
		/// <summary>
		/// The items passed in to Display. The name filter never removes an item whose Key is among
		/// these.
		/// </summary>
		protected List<PatientPayerItem> _selectedValues;
		/// <summary>
		/// The payer combo lists the payers under the chosen receiver format, with "(All)" at index
		/// 0.
		/// </summary>
		protected NStandardCombo cboPayer;
		/// <summary>
		/// This combo heads the cascade. Its value must match exactly for any row to reach the
		/// available list.
		/// </summary>
		protected NStandardCombo cboReceiverFormat;
		protected NLabel lblPayer;
		protected NLabel lblReceiverFormat;
		/// <summary>
		/// This combo is last in the cascade. Its entries come from the clinic groups under the
		/// chosen phase.
		/// </summary>
		protected NStandardCombo cboSiteGroup;
		protected NLabel lblSiteGroup;
		/// <summary>
		/// Backing field for HasFilter. It is true by default.
		/// </summary>
		private bool hasFilter = true;
		private bool ShowPatientSearchBox = false;
		/// <summary>
		/// This holds the last receiver format index that was accepted. When a change is refused
		/// because items are already selected, the combo is put back to this index.
		/// </summary>
		private int receiverFormatIndex = 0;
		/// <summary>
		/// The getter and setter only read and write hasFilter and have no side effects.
		/// </summary>
		public bool HasFilter
		{
			get
			{
				
				return hasFilter;
			}

			set
			{
				hasFilter = value;
			}
		}
		#endregion Protected Members, Properties & Enums
		#region Constructor/Destructor
		/// <summary>
		/// The constructor builds the controls through InitializeComponent and then replaces the
		/// designer's title text. No data is loaded until Display runs.
		/// </summary>
		public PatientSelectionEligibilityWithPayer()
			: base()
		{
			// Required for Windows Form Designer support.
			InitializeComponent();

			this.Text = "Patient Selection";
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer's component container is disposed here, and only on an explicit
			// Dispose call.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion Constructor/Destructor

		/// <summary>
		/// Loads the filter rows, fills the cascading combos and shows the form modally. It returns
		/// the selected patient/payer items. The parent argument must not be null, because its
		/// Server is read before anything else.
		/// </summary>
		public List<PatientPayerItem> Display(string psFormTitle, SdiForm parent,
			List<PatientPayerItem> selectedValues)
		{
			try
			{
				parentForm = parent;
				// These values are kept for the name filter in LoadAvailableGrid. They are not
				// copied into SelectedCollection here.
				_selectedValues = selectedValues;
				// The filter rows are fetched once, on a pool thread, while the UI thread blocks
				// on Result. Every combo list and every grid reload after this works only on this
				// local list, with no further server calls. A failure inside the task surfaces as
				// an AggregateException.
				billingPatientSelectFilter = Task.Run(() => BillingFilterWrapper.GetBillingPatientSelectFilter(parent.Server)).Result;
				// While this is true, the cascading SelectedIndexChanged handlers rebuild their
				// dependent combos but do not reload the grid. LoadCombos sets it back to false
				// only when it succeeds.
				mbLoading = true;

				// The lists survive across calls to Display on the same instance and are created
				// only on first use.
				if (savedCollection == null)
				{
					savedCollection = new List<PatientPayerItem>();
				}

				if (SelectedCollection == null)
				{
					SelectedCollection = new List<PatientPayerItem>();
				}

				// Both column info arrays must exist before the first grid load, because
				// BindAvailableGrid and BindSelectedGrid index into them.
				InitAvailableGrid();
				InitSelectedGrid();

				// When LoadCombos fails, the form is never shown and the selected list is returned
				// as it stands.
				if (LoadCombos())
				{
					// The first grid load happens here, after LoadCombos has cleared mbLoading.
					// The cascade handlers skipped their reloads while loading was on.
					LoadAvailableGrid();
					// The call blocks until the form closes. The list is returned after both OK
					// and Cancel.
					ShowDialog(Parent as IWin32Window);
					return SelectedCollection;
				}
				else
				{
					// The form was not shown on this path, so the list holds whatever it held
					// before this call.
					return SelectedCollection;
				}
			}
			catch (System.Exception)
			{
				// A bare throw passes the exception on unchanged. Unlike the other methods, this
				// one adds nothing to its call stack.
				throw;
			}
		}

		/// <summary>
		/// This method only sets values and reads no data, so it can run before any rows exist. It
		/// is virtual, so a subclass can supply other column settings.
		/// </summary>
		protected virtual void InitAvailableGrid()
		{
			// The name is recorded in the call stack of any exception raised below.
			string lsMethodName = "InitAvailableGrid()";
			try
			{
				/*COLUMN TEXT*/
				AvailableGridColumnCount = 5;
				/*COLUMN TEXT*/
				/*COLUMN DATA*/
				AvailableGridColumnInfo = new ColumnInfo[AvailableGridColumnCount];
				// Slots are indexed by AvailableGridColumn values. The array size of 5 must cover
				// the highest enum value, 4. The enum value is only the slot, while on-screen
				// order comes from columnDisplayIndex.
				AvailableGridColumnInfo[(int)AvailableGridColumn.colKey].columnDBName = "Key";
				// The Key column is hidden and takes no width, but it still needs a display index
				// so the grid can order the visible columns around it.
				AvailableGridColumnInfo[(int)AvailableGridColumn.colKey].columnDisplayIndex = 1;
				AvailableGridColumnInfo[(int)AvailableGridColumn.colKey].columnDisplayWidth = 0;
				AvailableGridColumnInfo[(int)AvailableGridColumn.colKey].columnDisplayWidthPercent = 0;
				AvailableGridColumnInfo[(int)AvailableGridColumn.colKey].columnLabel = "Key";
				AvailableGridColumnInfo[(int)AvailableGridColumn.colKey].columnVisible = false;
				AvailableGridColumnInfo[(int)AvailableGridColumn.colID].columnDBName = "DisplayId";
				// Together with the display indexes on the other slots, this puts ID second,
				// Description third, PayerId fourth and PayerName fifth among the columns.
				AvailableGridColumnInfo[(int)AvailableGridColumn.colID].columnDisplayIndex = 2;
				AvailableGridColumnInfo[(int)AvailableGridColumn.colDescription].columnDisplayWidthPercent = 20;
				AvailableGridColumnInfo[(int)AvailableGridColumn.colID].columnLabel = "ID";
				AvailableGridColumnInfo[(int)AvailableGridColumn.colID].columnVisible = true;
				AvailableGridColumnInfo[(int)AvailableGridColumn.colDescription].columnDBName = "Description";
				AvailableGridColumnInfo[(int)AvailableGridColumn.colDescription].columnDisplayIndex = 3;
				AvailableGridColumnInfo[(int)AvailableGridColumn.colDescription].columnDisplayWidthPercent = 40;
				AvailableGridColumnInfo[(int)AvailableGridColumn.colDescription].columnLabel = "Description";
				AvailableGridColumnInfo[(int)AvailableGridColumn.colDescription].columnVisible = true;
				AvailableGridColumnInfo[(int)AvailableGridColumn.colPayerId].columnDBName = "PayerId";
				AvailableGridColumnInfo[(int)AvailableGridColumn.colPayerId].columnDisplayIndex = 4;
				AvailableGridColumnInfo[(int)AvailableGridColumn.colPayerId].columnDisplayWidth = 0;
				AvailableGridColumnInfo[(int)AvailableGridColumn.colPayerId].columnDisplayWidthPercent = 0;
				AvailableGridColumnInfo[(int)AvailableGridColumn.colPayerId].columnLabel = "PayerId";
				AvailableGridColumnInfo[(int)AvailableGridColumn.colPayerId].columnVisible = false;
				AvailableGridColumnInfo[(int)AvailableGridColumn.colPayerName].columnDBName = "PayerName";
				AvailableGridColumnInfo[(int)AvailableGridColumn.colPayerName].columnDisplayIndex = 5;
				AvailableGridColumnInfo[(int)AvailableGridColumn.colPayerName].columnDisplayWidthPercent = 40;
				AvailableGridColumnInfo[(int)AvailableGridColumn.colPayerName].columnLabel = "PayerName";
				AvailableGridColumnInfo[(int)AvailableGridColumn.colPayerName].columnVisible = true;
			}
			catch (TortaraException nle)
			{
				// The method name is pushed onto the existing call stack before rethrowing. Any
				// other exception is wrapped with the class and method names.
				nle.CallStack.Push(CLASS_NAME, lsMethodName);
				// Rethrowing sends the exception on to Display's caller with this method recorded
				// on its call stack.
				throw nle;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				// This catch and the next both wrap the exception in a TortaraException with the
				// class and method names. They differ only in the type they match.
				throw new TortaraException(string.Empty, CLASS_NAME, lsMethodName, se);
			}
			catch (System.Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, lsMethodName, e);
			}
		}

		/// <summary>
		/// The settings match the left grid, except that the hidden Key column takes display index
		/// 2 and ID takes 1, while the left grid uses 1 and 2.
		/// </summary>
		private void InitSelectedGrid()
		{
			string lsMethodName = "InitSelectedGrid()";
			try
			{
				/*COLUMN TEXT*/
				selectedGridColumnCount = 5;
				/*COLUMN TEXT*/
				/*COLUMN DATA*/
				selectedGridColumnInfo = new ColumnInfo[selectedGridColumnCount];
				// Slots are indexed by selectedGridColumn values, so the size of 5 must cover the
				// highest enum value, 4.
				selectedGridColumnInfo[(int)selectedGridColumn.colKey].columnDisplayIndex = 2;
				selectedGridColumnInfo[(int)selectedGridColumn.colKey].columnDisplayWidthPercent = 0;
				selectedGridColumnInfo[(int)selectedGridColumn.colKey].columnLabel = "Key";
				selectedGridColumnInfo[(int)selectedGridColumn.colKey].columnVisible = false;
				selectedGridColumnInfo[(int)selectedGridColumn.colKey].columnDBName = "Key";
				selectedGridColumnInfo[(int)selectedGridColumn.colID].columnDisplayIndex = 1;
				selectedGridColumnInfo[(int)selectedGridColumn.colID].columnDisplayWidthPercent = 20;
				selectedGridColumnInfo[(int)selectedGridColumn.colID].columnLabel = "ID";
				selectedGridColumnInfo[(int)selectedGridColumn.colID].columnVisible = true;
				selectedGridColumnInfo[(int)selectedGridColumn.colID].columnDBName = "DisplayId";
				selectedGridColumnInfo[(int)selectedGridColumn.colDescription].columnDisplayIndex = 3;
				selectedGridColumnInfo[(int)selectedGridColumn.colDescription].columnDisplayWidthPercent = 40;
				selectedGridColumnInfo[(int)selectedGridColumn.colDescription].columnLabel = "Description";
				selectedGridColumnInfo[(int)selectedGridColumn.colDescription].columnVisible = true;
				selectedGridColumnInfo[(int)selectedGridColumn.colDescription].columnDBName = "Description";
				selectedGridColumnInfo[(int)selectedGridColumn.colPayerId].columnDBName = "PayerId";
				selectedGridColumnInfo[(int)selectedGridColumn.colPayerId].columnDisplayIndex = 4;
				selectedGridColumnInfo[(int)selectedGridColumn.colPayerId].columnDisplayWidthPercent = 0;
				selectedGridColumnInfo[(int)selectedGridColumn.colPayerId].columnLabel = "PayerId";
				selectedGridColumnInfo[(int)selectedGridColumn.colPayerId].columnVisible = false;
				selectedGridColumnInfo[(int)selectedGridColumn.colPayerName].columnDBName = "PayerName";
				selectedGridColumnInfo[(int)selectedGridColumn.colPayerName].columnDisplayIndex = 5;
				selectedGridColumnInfo[(int)selectedGridColumn.colPayerName].columnDisplayWidthPercent = 40;
				selectedGridColumnInfo[(int)selectedGridColumn.colPayerName].columnLabel = "PayerName";
				selectedGridColumnInfo[(int)selectedGridColumn.colPayerName].columnVisible = true;
			}
			catch (TortaraException nle)
			{
				nle.CallStack.Push(CLASS_NAME, lsMethodName);
				throw nle;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, lsMethodName, se);
			}
			catch (System.Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, lsMethodName, e);
			}
		}

		/// <summary>
		/// These values are array slots into AvailableGridColumnInfo and must stay below
		/// AvailableGridColumnCount.
		/// </summary>
		protected enum AvailableGridColumn : int
		{
			/// <summary>
			/// For example, colDescription fills slot 0 of the array, while its columnDisplayIndex
			/// of 3 places it third on screen.
			/// </summary>
			colDescription = 0
			, colKey = 1
			, colID = 2
			, colPayerId = 3
			, colPayerName = 4
		}

		/// <summary>
		/// These values are array slots into selectedGridColumnInfo and must stay below
		/// selectedGridColumnCount.
		/// </summary>
		protected enum selectedGridColumn : int
		{
			colDescription = 0
			, colKey = 1
			, colID = 2
			, colPayerId = 3
			, colPayerName = 4
		}

		/// <summary>
		/// Fills all five combos from the filter rows in dependency order. It returns false, and
		/// shows a message, when no receiver format exists.
		/// </summary>
		protected bool LoadCombos()
		{
			string lsMethodName = "LoadCombos()";
			try
			{
				// This is set here as well as in Display, so that the handlers firing while the
				// combos fill skip their grid reloads whoever calls this method.
				mbLoading = true;

				// One entry per distinct ReceiverFormatID, labelled by the organization name on
				// its first row. For example, rows for formats 3, 3 and 5 give two entries, 3 and
				// 5.
				var receiverFormatIdList = billingPatientSelectFilter
				.Where(filterItem => filterItem.ReceiverFormatID != null)
				.GroupBy(filterItem => filterItem.ReceiverFormatID)
				.Select(grp => grp.First())
				.Select(cboItems => new
				{
					ID = cboItems.ReceiverFormatID,
					Desc = cboItems.ReceiverOrganizationName
				})
				.ToList();

				// The anonymous list counts distinct non-null formats, so rows that all lack a
				// ReceiverFormatID lead to the message branch.
				if (receiverFormatIdList.ToList().Count > 0)
				{
					// The handler is detached so that binding the list does not rebuild payers
					// mid-load. LoadPayerCbo does that next.
					cboReceiverFormat.SelectedIndexChanged -= cboReceiverFormat_SelectedIndexChanged;
					cboReceiverFormat.DataSource = receiverFormatIdList;
					cboReceiverFormat.ValueMember = "ID";
					cboReceiverFormat.DisplayMember = "Desc";
					// Index 0 is the first format in grouping order, which is the order in which
					// each format first appears in the rows.
					cboReceiverFormat.SelectedIndex = 0;
					// Recording the index here lets a later refused change restore this first
					// format.
					receiverFormatIndex = 0;
					cboReceiverFormat.SelectedIndexChanged += cboReceiverFormat_SelectedIndexChanged;
				}
				else
				{
					// With no receiver format there is nothing to filter on. LoadCombos returns
					// false, and Display then returns without showing the form.
					MessageBox.Show("There is no Receiver Format defined and/or associated with any Payer. " +
						"For this operation, it is required that there be at least one Payer with a Receiver Format associated to it.",
						"No Receiver Format");
					// mbLoading stays true on this path, which is harmless because no form is
					// shown and so no handler can run.
					return false;
				}
				// The order matters. Each loader reads the selection of the combo filled before
				// it: payer from receiver format, counselor from payer, phase from counselor, and
				// site group from phase.
				LoadPayerCbo();
				LoadCounselorCbo();
				LoadPhaseCbo();
				LoadSiteGroupCbo();

				// The flag is cleared only after all five combos hold a value, because
				// LoadAvailableGrid reads the SelectedValue of each one.
				mbLoading = false;

				return true;
			}
			catch (TortaraException nle)
			{
				nle.CallStack.Push(CLASS_NAME, lsMethodName);
				throw nle;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, lsMethodName, se);
			}
			catch (System.Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, lsMethodName, e);
			}
		}
		/// <summary>
		/// This handler runs when the user picks another receiver format. It refuses the change
		/// while any item is selected, since the message allows one format per batch. Otherwise it
		/// rebuilds the payer list for the new format and reloads the grid.
		/// </summary>
		protected void cboReceiverFormat_SelectedIndexChanged(object sender, EventArgs e)
		{
			string lsMethodName = "cboReceiverFormat_SelectedIndexChanged";
			try
			{
				// The handler does nothing while the combo has no selection.
				if (cboReceiverFormat.SelectedIndex > -1)
				{
					// Get Selected Receiver Format
					int? selReceiverFormatID;
					// If Selected Collection is not empty, do not allow new selections
					if (SelectedCollection.Count > 0)
					{
						MessageBox.Show("Only one Receiver Format can be selected per Batch. Please clear any " +
							"selections on the Right Hand Side before changing the Receiver Format.", "Only one Receiver Format allowed.");
						// The handler is detached while the old index is restored. Otherwise
						// restoring it would run this handler again, find items still selected,
						// and show the message a second time.
						cboReceiverFormat.SelectedIndexChanged -= cboReceiverFormat_SelectedIndexChanged;
						cboReceiverFormat.SelectedIndex = receiverFormatIndex;
						cboReceiverFormat.SelectedIndexChanged += cboReceiverFormat_SelectedIndexChanged;
						return;
					}
					// The new index is recorded only after the refusal check, so a refused change
					// leaves the earlier index in place.
					receiverFormatIndex = cboReceiverFormat.SelectedIndex;
					// Once ValueMember applies, SelectedValue is the boxed int ID. Otherwise it is
					// the whole anonymous item, and its ID property is read by reflection. The
					// same two-way read is repeated wherever a combo value is needed.
					if (cboReceiverFormat.SelectedValue.GetType().Name == "Int32")
					{
						// The boxed int unboxes directly into int?.
						selReceiverFormatID = (int?)cboReceiverFormat.SelectedValue;
					}
					else
					{
						// The anonymous type's ID is int?, so the reflected value is either null
						// or a boxed int, and either one casts back to int?.
						selReceiverFormatID = (int?)(cboReceiverFormat.SelectedValue.GetType().GetProperty("ID")).GetValue(cboReceiverFormat.SelectedValue);
					}

					// The payers offered are those with rows under the chosen format. Each PayerId
					// appears once and is labelled with the first such row's PayerName.
					var payerIdList = billingPatientSelectFilter
						.Where(filterItem =>
						   filterItem.PayerId != null &&
						   filterItem.ReceiverFormatID == selReceiverFormatID)
						.GroupBy(filterItem => filterItem.PayerId)
						.Select(grp => grp.First())
						.Select(cboItems => new
						{
							ID = cboItems.PayerId,
							Desc = cboItems.PayerName
						})
						.ToList();
					// Add ALL option ...
					payerIdList.Insert(0, new
					{
						ID = (int?)0,
						Desc = "(All)"
					});
					// The payer handler stays attached here. Setting DataSource and SelectedIndex
					// therefore runs cboPayer_SelectedIndexChanged, which rebuilds counselors and,
					// through their handler, phases and site groups in turn.
					cboPayer.DataSource = payerIdList;
					cboPayer.ValueMember = "ID";
					cboPayer.DisplayMember = "Desc";
					// Index 0 is the "(All)" entry inserted above, so every format change starts
					// counselors from all payers again.
					cboPayer.SelectedIndex = 0;
					if (!mbLoading)
					{
						// A nested handler may already have reloaded the grid during the cascade
						// above. This call reloads it once more with the final values of all five
						// combos.
						LoadAvailableGrid();
					}
				}
			}
			catch (TortaraException nle)
			{
				// Exceptions are shown here instead of rethrown, because this runs as a UI event
				// handler and a rethrow would reach the message loop.
				nle.CallStack.Push(CLASS_NAME, lsMethodName);
				// After Error.Show the handler returns normally, leaving the combos as far as the
				// cascade got.
				Error.Show(nle);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, se));
			}
			catch (System.Exception e1)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, e1));
			}
		}

		/// <summary>
		/// This builds the same payer list as the receiver-format handler. It is used during
		/// LoadCombos and never reloads the grid.
		/// </summary>
		private void LoadPayerCbo()
		{
			string lsMethodName = "LoadPayerCbo";
			try
			{
				// Without a receiver format selection there is nothing to filter by, so the payer
				// combo keeps its previous contents.
				if (cboReceiverFormat.SelectedIndex > -1)
				{
					// Get Selected Receiver Format
					int? selReceiverFormatID;
					if (cboReceiverFormat.SelectedValue.GetType().Name == "Int32")
					{
						selReceiverFormatID = (int?)cboReceiverFormat.SelectedValue;
					}
					else
					{
						selReceiverFormatID = (int?)(cboReceiverFormat.SelectedValue.GetType().GetProperty("ID")).GetValue(cboReceiverFormat.SelectedValue);
					}

					var payerIdList = billingPatientSelectFilter
						.Where(filterItem =>
						   filterItem.PayerId != null &&
						   filterItem.ReceiverFormatID == selReceiverFormatID)
						.GroupBy(filterItem => filterItem.PayerId)
						.Select(grp => grp.First())
						.Select(cboItems => new
						{
							ID = cboItems.PayerId,
							Desc = cboItems.PayerName
						})
						.ToList();
					// Add ALL option ...
					payerIdList.Insert(0, new
					{
						ID = (int?)0,
						Desc = "(All)"
					});
					// The handler is detached so that filling the list does not start the cascade.
					// During LoadCombos, each loader is called explicitly instead.
					cboPayer.SelectedIndexChanged -= cboPayer_SelectedIndexChanged;
					cboPayer.DataSource = payerIdList;
					cboPayer.ValueMember = "ID";
					cboPayer.DisplayMember = "Desc";
					// The handler is still detached at this point, so choosing "(All)" here does
					// not fill the counselors. LoadCombos calls LoadCounselorCbo for that next.
					cboPayer.SelectedIndex = 0;
					cboPayer.SelectedIndexChanged += cboPayer_SelectedIndexChanged;
				}
			}
			catch (TortaraException nle)
			{
				nle.CallStack.Push(CLASS_NAME, lsMethodName);
				Error.Show(nle);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, se));
			}
			catch (System.Exception e)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, e));
			}
		}

		/// <summary>
		/// This handler rebuilds the counselor list from the chosen payer and reloads the grid when
		/// loading is over.
		/// </summary>
		protected void cboPayer_SelectedIndexChanged(object sender, EventArgs e)
		{
			int? selPayerId;
			string lsMethodName = "cboPayer_SelectedIndexChanged";
			try
			{
				// The filter below checks SelectedIndex 0 rather than the ID. When "(All)" is
				// selected the payer test is skipped, and counselors come from every row that has
				// one.
				if (cboPayer.SelectedIndex > -1)
				{
					// Get Selected Payer Id
					if (cboPayer.SelectedValue.GetType().Name == "Int32")
					{
						selPayerId = (int?)cboPayer.SelectedValue;
					}
					else
					{
						selPayerId = (int?)(cboPayer.SelectedValue.GetType().GetProperty("ID")).GetValue(cboPayer.SelectedValue);
					}

					// Setup Counselor List
					var counselorIdList = billingPatientSelectFilter
						.Where(filterItem =>
						   filterItem.CounselorId != null &&
						   (filterItem.PayerId == selPayerId || cboPayer.SelectedIndex == 0))
						.GroupBy(filterItem => filterItem.CounselorId)
						.Select(grp => grp.First())
						.Select(cboItems => new
						{
							ID = cboItems.CounselorId,
							Desc = cboItems.CounselorLastName + " , " + cboItems.CounselorFirstName
						})
						.ToList();
					// Add ALL option ...
					counselorIdList.Insert(0, new
					{
						ID = (int?)0,
						Desc = "(All)"
					});
					// The counselor handler stays attached, so rebinding and selecting index 0 can
					// rebuild the phase list in turn.
					cboCounselor.DataSource = counselorIdList;
					cboCounselor.ValueMember = "ID";
					cboCounselor.DisplayMember = "Desc";
					cboCounselor.SelectedIndex = 0;
					// Grid reloads wait until loading is over, because during loading the later
					// combos may not be filled yet.
					if (!mbLoading)
					{
						LoadAvailableGrid();
					}
				}
			}
			catch (TortaraException nle)
			{
				nle.CallStack.Push(CLASS_NAME, lsMethodName);
				Error.Show(nle);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, se));
			}
			catch (System.Exception e1)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, e1));
			}
		}

		/// <summary>
		/// LoadCombos uses this to fill the counselor combo from the payer chosen by LoadPayerCbo.
		/// </summary>
		protected void LoadCounselorCbo()
		{
			int? selPayerId;
			string lsMethodName = "LoadCounselorCbo";
			try
			{
				// The filter below uses the same index test as the payer handler, so "(All)" at
				// payer index 0 lists counselors from every row.
				if (cboPayer.SelectedIndex > -1)
				{
					// Get Selected Payer Id
					if (cboPayer.SelectedValue.GetType().Name == "Int32")
					{
						selPayerId = (int?)cboPayer.SelectedValue;
					}
					else
					{
						selPayerId = (int?)(cboPayer.SelectedValue.GetType().GetProperty("ID")).GetValue(cboPayer.SelectedValue);
					}

					// Setup Counselor List
					var counselorIdList = billingPatientSelectFilter
						.Where(filterItem =>
						   filterItem.CounselorId != null &&
						   (filterItem.PayerId == selPayerId || cboPayer.SelectedIndex == 0))
						.GroupBy(filterItem => filterItem.CounselorId)
						.Select(grp => grp.First())
						.Select(cboItems => new
						{
							ID = cboItems.CounselorId,
							Desc = cboItems.CounselorLastName + " , " + cboItems.CounselorFirstName
						})
						.ToList();
					// Add ALL option ...
					counselorIdList.Insert(0, new
					{
						ID = (int?)0,
						Desc = "(All)"
					});
					cboCounselor.SelectedIndexChanged -= cboCounselor_SelectedIndexChanged;
					cboCounselor.DataSource = counselorIdList;
					cboCounselor.ValueMember = "ID";
					cboCounselor.DisplayMember = "Desc";
					// Unlike the other loaders, this one reattaches the handler before
					// SelectedIndex is set, so that assignment can reach
					// cboCounselor_SelectedIndexChanged. mbLoading still blocks that handler's
					// grid reload.
					cboCounselor.SelectedIndexChanged += cboCounselor_SelectedIndexChanged;
					cboCounselor.SelectedIndex = 0;
				}
			}
			catch (TortaraException nle)
			{
				nle.CallStack.Push(CLASS_NAME, lsMethodName);
				Error.Show(nle);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, se));
			}
			catch (System.Exception e)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, e));
			}
		}

		/// <summary>
		/// This handler rebuilds the phase list from the chosen counselor and reloads the grid when
		/// loading is over.
		/// </summary>
		protected void cboCounselor_SelectedIndexChanged(object sender, EventArgs e)
		{
			int? selCounselorId;
			string lsMethodName = "cboCounselor_SelectedIndexChanged";
			try
			{
				// When "(All)" at counselor index 0 is selected, the counselor test below is
				// skipped and phases come from every row with a PhaseTypeId.
				if (cboCounselor.SelectedIndex > -1)
				{
					// Get Selected Counselor Id
					if (cboCounselor.SelectedValue.GetType().Name == "Int32")
					{
						selCounselorId = (int?)cboCounselor.SelectedValue;
					}
					else
					{
						selCounselorId = (int?)(cboCounselor.SelectedValue.GetType().GetProperty("ID")).GetValue(cboCounselor.SelectedValue);
					}

					// Setup Phase Combo List
					var phaseIdList = billingPatientSelectFilter
						.Where(filterItem =>
						   filterItem.PhaseTypeId != null &&
						   (filterItem.CounselorId == selCounselorId || cboCounselor.SelectedIndex == 0))
						.GroupBy(filterItem => filterItem.PhaseTypeId)
						.Select(grp => grp.First())
						.Select(cboItems => new
						{
							ID = cboItems.PhaseTypeId,
							Desc = cboItems.PhaseTypeDescription
						})
						.ToList();
					// Add ALL option ...
					phaseIdList.Insert(0, new
					{
						ID = (int?)0,
						Desc = "(All)"
					});
					cboPhase.SelectedIndexChanged -= cboPhase_SelectedIndexChanged;
					cboPhase.DataSource = phaseIdList;
					cboPhase.ValueMember = "ID";
					cboPhase.DisplayMember = "Desc";
					// The phase handler is reattached before the index is set, as in
					// LoadCounselorCbo, so choosing index 0 can pass on to the site group list.
					cboPhase.SelectedIndexChanged += cboPhase_SelectedIndexChanged;
					cboPhase.SelectedIndex = 0;
					if (!mbLoading)
					{
						LoadAvailableGrid();
					}
				}
			}
			catch (TortaraException nle)
			{
				nle.CallStack.Push(CLASS_NAME, lsMethodName);
				Error.Show(nle);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, se));
			}
			catch (System.Exception e1)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, e1));
			}
		}

		/// <summary>
		/// This fills the phase combo during LoadCombos with its handler detached for the whole
		/// rebind. LoadSiteGroupCbo fills the site groups next.
		/// </summary>
		private void LoadPhaseCbo()
		{
			int? selCounselorId;
			string lsMethodName = "LoadPhaseCbo";
			try
			{
				// The list depends on the counselor combo, so LoadCounselorCbo must have run
				// first.
				if (cboCounselor.SelectedIndex > -1)
				{
					// Get Selected Counselor Id
					if (cboCounselor.SelectedValue.GetType().Name == "Int32")
					{
						selCounselorId = (int?)cboCounselor.SelectedValue;
					}
					else
					{
						selCounselorId = (int?)(cboCounselor.SelectedValue.GetType().GetProperty("ID")).GetValue(cboCounselor.SelectedValue);
					}

					// Setup Phase Combo List
					var phaseIdList = billingPatientSelectFilter
						.Where(filterItem =>
						   filterItem.PhaseTypeId != null &&
						   (filterItem.CounselorId == selCounselorId || cboCounselor.SelectedIndex == 0))
						.GroupBy(filterItem => filterItem.PhaseTypeId)
						.Select(grp => grp.First())
						.Select(cboItems => new
						{
							ID = cboItems.PhaseTypeId,
							Desc = cboItems.PhaseTypeDescription
						})
						.ToList();
					// Add ALL option ...
					phaseIdList.Insert(0, new
					{
						ID = (int?)0,
						Desc = "(All)"
					});
					cboPhase.SelectedIndexChanged -= cboPhase_SelectedIndexChanged;
					cboPhase.DataSource = phaseIdList;
					cboPhase.ValueMember = "ID";
					cboPhase.DisplayMember = "Desc";
					// Here SelectedIndex is set before the handler returns, so the phase handler
					// cannot run from this assignment.
					cboPhase.SelectedIndex = 0;
					cboPhase.SelectedIndexChanged += cboPhase_SelectedIndexChanged;
				}
			}
			catch (TortaraException nle)
			{
				nle.CallStack.Push(CLASS_NAME, lsMethodName);
				Error.Show(nle);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, se));
			}
			catch (System.Exception e)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, e));
			}
		}

		/// <summary>
		/// This handler rebuilds the site group list from the chosen phase and reloads the grid
		/// when loading is over. No further combo depends on the site group.
		/// </summary>
		protected void cboPhase_SelectedIndexChanged(object sender, EventArgs e)
		{
			int? selPhaseId;
			string lsMethodName = "cboPhase_SelectedIndexChanged";
			try
			{
				// When "(All)" at phase index 0 is selected, the phase test below is skipped and
				// site groups come from every row.
				if (cboPhase.SelectedIndex > -1)
				{
					// Get Selected Phase Id
					if (cboPhase.SelectedValue.GetType().Name == "Int32")
					{
						selPhaseId = (int?)cboPhase.SelectedValue;
					}
					else
					{
						selPhaseId = (int?)(cboPhase.SelectedValue.GetType().GetProperty("ID")).GetValue(cboPhase.SelectedValue);
					}

					// Setup SiteGroup Combo List
					var siteGroupIdList = billingPatientSelectFilter
						.Where(filterItem =>
						   ((filterItem.ClinicGroupId != null) &&
						   (filterItem.PhaseTypeId == selPhaseId || cboPhase.SelectedIndex == 0) &&
						   (filterItem.ClinicGroupId != 0)))
						.GroupBy(filterItem => filterItem.ClinicGroupId)
						.Select(grp => grp.First())
						.Select(cboItems => new
						{
							ID = cboItems.ClinicGroupId,
							Desc = cboItems.ClinicGroupName
						})
						.ToList();
					// Add ALL option ...
					siteGroupIdList.Insert(0, new
					{
						ID = (int?)0,
						Desc = "(All)"
					});
					// cboSiteGroup_SelectedIndexChanged is attached only by LoadSiteGroupCbo. The
					// designer does not wire it.
					cboSiteGroup.DataSource = siteGroupIdList;
					// ValueMember and DisplayMember are set after DataSource, as in every combo
					// here. That is why SelectedValue can briefly be the whole item, and the reads
					// elsewhere check its type first.
					cboSiteGroup.ValueMember = "ID";
					cboSiteGroup.DisplayMember = "Desc";
					cboSiteGroup.SelectedIndex = 0;
					if (!mbLoading)
					{
						LoadAvailableGrid();
					}
				}
			}
			catch (TortaraException nle)
			{
				nle.CallStack.Push(CLASS_NAME, lsMethodName);
				Error.Show(nle);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, se));
			}
			catch (System.Exception e1)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, e1));
			}
		}

		/// <summary>
		/// This fills the site group combo during LoadCombos and is also what first attaches its
		/// handler.
		/// </summary>
		private void LoadSiteGroupCbo()
		{
			int? selPhaseId;
			string lsMethodName = "LoadSiteGroupCbo";
			try
			{
				// Rows with ClinicGroupId 0 are left out below as well as null ones, so ID 0
				// belongs only to the "(All)" entry.
				if (cboPhase.SelectedIndex > -1)
				{
					// Get Selected Phase Id
					if (cboPhase.SelectedValue.GetType().Name == "Int32")
					{
						selPhaseId = (int?)cboPhase.SelectedValue;
					}
					else
					{
						selPhaseId = (int?)(cboPhase.SelectedValue.GetType().GetProperty("ID")).GetValue(cboPhase.SelectedValue);
					}

					// Setup SiteGroup Combo List
					var siteGroupIdList = billingPatientSelectFilter
						.Where(filterItem =>
						   ((filterItem.ClinicGroupId != null) &&
						   (filterItem.PhaseTypeId == selPhaseId || cboPhase.SelectedIndex == 0) &&
						   (filterItem.ClinicGroupId != 0)))
						.GroupBy(filterItem => filterItem.ClinicGroupId)
						.Select(grp => grp.First())
						.Select(cboItems => new
						{
							ID = cboItems.ClinicGroupId,
							Desc = cboItems.ClinicGroupName
						})
						.ToList();
					// Add ALL option ...
					siteGroupIdList.Insert(0, new
					{
						ID = (int?)0,
						Desc = "(All)"
					});
					// The handler is detached while binding, so the initial fill never reloads the
					// grid on its own.
					cboSiteGroup.SelectedIndexChanged -= cboSiteGroup_SelectedIndexChanged;
					cboSiteGroup.DataSource = siteGroupIdList;
					cboSiteGroup.ValueMember = "ID";
					cboSiteGroup.DisplayMember = "Desc";
					cboSiteGroup.SelectedIndex = 0;
					cboSiteGroup.SelectedIndexChanged += cboSiteGroup_SelectedIndexChanged;
				}
			}
			catch (TortaraException nle)
			{
				nle.CallStack.Push(CLASS_NAME, lsMethodName);
				Error.Show(nle);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, se));
			}
			catch (System.Exception e)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, e));
			}
		}

		protected void cboSiteGroup_SelectedIndexChanged(object sender, EventArgs e)
		{
			string lsMethodName = "cboSiteGroup_SelectedIndexChanged";
			try
			{
				// A change of site group is the end of the cascade, so it only reloads the grid,
				// and only outside loading.
				if (cboSiteGroup.SelectedIndex > -1 && !mbLoading)
				{
					LoadAvailableGrid();
				}
			}
			catch (TortaraException nle)
			{
				nle.CallStack.Push(CLASS_NAME, lsMethodName);
				Error.Show(nle);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, se));
			}
			catch (System.Exception e1)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, e1));
			}
		}

		/// <summary>
		/// Rebuilds the available list from the local filter rows using the five combo values, the
		/// inactive box and the name text. It then rebinds both grids.
		/// </summary>
		protected void LoadAvailableGrid()
		{
			// Each variable holds the ID of one combo's current entry, and "(All)" gives 0. For
			// example, format 3, payer 7 and "(All)" elsewhere keep rows with ReceiverFormatID 3
			// and PayerId 7 under any counselor, phase and clinic group.
			int? selReceiverFormatId;
			int? selPayerId;
			int? selCounselorId;
			int? selPhaseTypeId;
			int? selClinicGroupId;
			string lsMethodName = "LoadAvailable()";
			try
			{
				#region Get Selected Values
				// Receiver Format ...
				if (cboReceiverFormat.SelectedValue.GetType().Name == "Int32")
				{
					// Convert.ToInt32 is used here where the handlers use a cast, and both give
					// the same value for a boxed Int32.
					selReceiverFormatId = Convert.ToInt32(cboReceiverFormat.SelectedValue);
				}
				else
				{
					selReceiverFormatId = (int?)(cboReceiverFormat.SelectedValue.GetType().GetProperty("ID")).GetValue(cboReceiverFormat.SelectedValue);
				}
				// Payer ...
				if (cboPayer.SelectedValue.GetType().Name == "Int32")
				{
					selPayerId = Convert.ToInt32(cboPayer.SelectedValue);
				}
				else
				{
					selPayerId = (int?)(cboPayer.SelectedValue.GetType().GetProperty("ID")).GetValue(cboPayer.SelectedValue);
				}
				// Counselors ...
				if (cboCounselor.SelectedValue.GetType().Name == "Int32")
				{
					selCounselorId = Convert.ToInt32(cboCounselor.SelectedValue);
				}
				else
				{
					selCounselorId = (int?)(cboCounselor.SelectedValue.GetType().GetProperty("ID")).GetValue(cboCounselor.SelectedValue);
				}
				// Phase Types ...
				if (cboPhase.SelectedValue.GetType().Name == "Int32")
				{
					selPhaseTypeId = Convert.ToInt32(cboPhase.SelectedValue);
				}
				else
				{
					selPhaseTypeId = (int?)(cboPhase.SelectedValue.GetType().GetProperty("ID")).GetValue(cboPhase.SelectedValue);
				}
				// Site Groups ...
				if (cboSiteGroup.SelectedValue.GetType().Name == "Int32")
				{
					selClinicGroupId = Convert.ToInt32(cboSiteGroup.SelectedValue);
				}
				else
				{
					selClinicGroupId = (int?)(cboSiteGroup.SelectedValue.GetType().GetProperty("ID")).GetValue(cboSiteGroup.SelectedValue);
				}
				#endregion Get Selected Values
				#region Load the Local Collection from the Parent Record List ...
				// Rows must match the chosen receiver format exactly. For the other four filters,
				// an ID below 1 means no filter, which covers the "(All)" entry with ID 0. With
				// the box unchecked, only rows with PatientActive true pass. With it checked, rows
				// with PatientActive false pass as well.
				var filtered_AvailableCollection = billingPatientSelectFilter
					.Where(filterRow =>
				   (filterRow.ReceiverFormatID == selReceiverFormatId) &&
				   (filterRow.PayerId == selPayerId || selPayerId < 1) &&
				   (filterRow.CounselorId == selCounselorId || selCounselorId < 1) &&
				   (filterRow.PhaseTypeId == selPhaseTypeId || selPhaseTypeId < 1) &&
				   (filterRow.ClinicGroupId == selClinicGroupId || selClinicGroupId < 1) &&
				   (filterRow.PatientActive == !chkIncludeInactive.Checked || filterRow.PatientActive == true)
				   )
					.Select(filterRow => new PatientPayerItem
					{
						Key = filterRow.PatientId ?? 0,
						DisplayId = filterRow.PatientDisplayId.ToString(),
						Description = filterRow.PatientLastName.ToString() + " , " + filterRow.PatientFirstName.ToString(),
						PayerName = filterRow.PayerName,
						PayerId = filterRow.PayerId ?? 0,
					}).ToList();

				// The same list instance is cleared and refilled rather than replaced. That
				// instance is also the key used for the BindingContext lookups in the bind
				// methods.
				if (AvailableCollection != null)
				{
					// Rows whose PatientId or PayerId is null enter this list with Key or PayerId
					// 0, because the projection above uses ?? 0.
					AvailableCollection.Clear();
				}
				else
				{
					AvailableCollection = new List<PatientPayerItem>();
				}

				// Each candidate is checked against the whole SelectedCollection, so a refill
				// costs about rows times selected items.
				foreach (var patientSelection in filtered_AvailableCollection)
				{
					// Matching is by Key, which holds the patient ID alone. A patient already
					// selected under any payer is therefore left out of the available list,
					// including any rows for that patient under other payers.
					if (SelectedCollection.All(p => p.Key != patientSelection.Key))
					{
						AvailableCollection.Add(patientSelection);
					}
				}
				#endregion Load the Collection from the Parent Record List ...
				// An empty result skips the name filter and the title overrides, but both grids
				// are still rebound so that the left grid shows as empty.
				if (AvailableCollection != null && AvailableCollection.Count > 0)
				{
					#region Filter the Local List with the widget criteria ...

					// Filter the list, by the patient name ...  
					string lsLike = txtPatientName.Text;
					// The text box forces upper case and Description is upper-cased before the
					// test, so name matches ignore case, while DisplayId is compared as typed. For
					// example, "AB" keeps items whose upper-cased Description or whose DisplayId
					// contains "AB" and drops the rest.
					if (lsLike != String.Empty)
					{
						AvailableCollection.RemoveAll(ac =>
							!ac.Description.ToUpper().Contains(lsLike) &&
							!ac.DisplayId.Contains(lsLike) &&
							_selectedValues.All(i => i.Key != ac.Key));
					}
					#endregion // Filter the Local List our filters
					#region Bind to the Grid
					ClearAvailableGridBinding();
					BindAvailableGrid();
					// These titles are applied after binding, so they override the labels that
					// BindAvailableGrid took from the column info.
					grdAvailable.Columns[2].Title = "Patient ID";
					grdAvailable.Columns[0].Title = "Patient Name";
					grdSelected.Columns[2].Title = "Patient ID";
					grdSelected.Columns[0].Title = "Patient Name";
					#endregion // Bind to the Grid
				}
				else
				{
					ClearAvailableGridBinding();
					BindAvailableGrid();
				}
			}
			catch (TortaraException nle)
			{
				nle.CallStack.Push(CLASS_NAME, lsMethodName);
				throw nle;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, lsMethodName, se);
			}
			catch (System.Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, lsMethodName, e);
			}
		}

		/// <summary>
		/// Moves matching savedCollection entries into the selected list, binds the available grid,
		/// sizes its columns, then rebinds the selected grid.
		/// </summary>
		protected virtual void BindAvailableGrid()
		{
			string lsMethodName = "BindAvailableGrid()";
			try
			{
				// savedCollection entries whose Key appears in the freshly built available list
				// are moved into the selected list before either grid is bound.
				foreach (PatientPayerItem patientPayerItem in savedCollection)
				{
					// The match is by patient Key, so a saved patient is moved when any of that
					// patient's rows passes the filters.
					if (AvailableCollection.Any(p => p.Key == patientPayerItem.Key))
					{
						AvailableCollection.Remove(patientPayerItem);
						SelectedCollection.Add(patientPayerItem);
					}
				}


				// BeginInit and EndInit bracket the binding and column changes so the grid applies
				// them together.
				grdAvailable.BeginInit();
				grdAvailable.DataSource = AvailableCollection;
				// This currency manager tracks the current row, which Add reads through Position
				// and Current.
				cmAvailable = (CurrencyManager)this.BindingContext[AvailableCollection];
				// Refresh makes the manager read the list again, since a List<T> cannot report its
				// own changes.
				cmAvailable.Refresh();
				// Columns are looked up by the property names of PatientPayerItem. Visibility,
				// title and order come from the column info built in InitAvailableGrid.
				grdAvailable.Columns["Key"].Visible = AvailableGridColumnInfo[(int)AvailableGridColumn.colKey].columnVisible;
				grdAvailable.Columns["Key"].Title = AvailableGridColumnInfo[(int)AvailableGridColumn.colKey].columnLabel;
				grdAvailable.Columns["Key"].VisibleIndex = AvailableGridColumnInfo[(int)AvailableGridColumn.colKey].columnDisplayIndex;
				grdAvailable.Columns["DisplayId"].Visible = AvailableGridColumnInfo[(int)AvailableGridColumn.colID].columnVisible;
				grdAvailable.Columns["DisplayId"].Title = AvailableGridColumnInfo[(int)AvailableGridColumn.colID].columnLabel;
				grdAvailable.Columns["DisplayId"].VisibleIndex = AvailableGridColumnInfo[(int)AvailableGridColumn.colID].columnDisplayIndex;
				grdAvailable.Columns["Description"].Visible = AvailableGridColumnInfo[(int)AvailableGridColumn.colDescription].columnVisible;
				grdAvailable.Columns["Description"].Title = AvailableGridColumnInfo[(int)AvailableGridColumn.colDescription].columnLabel;
				grdAvailable.Columns["Description"].VisibleIndex = AvailableGridColumnInfo[(int)AvailableGridColumn.colDescription].columnDisplayIndex;
				grdAvailable.Columns["PayerId"].Visible = AvailableGridColumnInfo[(int)AvailableGridColumn.colPayerId].columnVisible;
				grdAvailable.Columns["PayerId"].Title = AvailableGridColumnInfo[(int)AvailableGridColumn.colPayerId].columnLabel;
				grdAvailable.Columns["PayerId"].VisibleIndex = AvailableGridColumnInfo[(int)AvailableGridColumn.colPayerId].columnDisplayIndex; 
				grdAvailable.Columns["PayerName"].Visible = AvailableGridColumnInfo[(int)AvailableGridColumn.colPayerName].columnVisible;
				grdAvailable.Columns["PayerName"].Title = AvailableGridColumnInfo[(int)AvailableGridColumn.colPayerName].columnLabel;
				grdAvailable.Columns["PayerName"].VisibleIndex = AvailableGridColumnInfo[(int)AvailableGridColumn.colPayerName].columnDisplayIndex;
				grdAvailable.EndInit();
				// Column widths are fitted after the data is bound and the columns are configured.
				SetGridColumnWidths(grdAvailable);
				// Each reload of the available grid also rebinds the selected grid, because
				// savedCollection may have added to it.
				BindSelectedGrid();
			}
			catch (TortaraException nle)
			{
				nle.CallStack.Push(CLASS_NAME, lsMethodName);
				throw nle;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, lsMethodName, se);
			}
			catch (System.Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, lsMethodName, e);
			}
		}

		/// <summary>
		/// This is called before each rebind in LoadAvailableGrid.
		/// </summary>
		protected void ClearAvailableGridBinding()
		{
			string lsMethodName = "ClearAvailableGridBinding";
			try
			{
				// This clears only the control's property bindings. DataSource is assigned
				// separately in BindAvailableGrid.
				grdAvailable.DataBindings.Clear();
			}
			catch (TortaraException nle)
			{
				nle.CallStack.Push(CLASS_NAME, lsMethodName);
				throw nle;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, lsMethodName, se);
			}
			catch (System.Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, lsMethodName, e);
			}
		}

		/// <summary>
		/// Binds SelectedCollection to the right-hand grid and applies the selected-grid column
		/// info.
		/// </summary>
		private void BindSelectedGrid()
		{
			string lsMethodName = "BindSelectedGrid()";
			try
			{
				grdSelected.BeginInit();
				grdSelected.DataSource = SelectedCollection;
				// This lookup uses the same list instance every time, so a rebind returns the same
				// currency manager unless SelectedCollection has been replaced.
				cmSelected = (CurrencyManager)this.BindingContext[SelectedCollection];
				cmSelected.Refresh();
				grdSelected.Columns["Key"].Visible = selectedGridColumnInfo[(int)selectedGridColumn.colKey].columnVisible;
				grdSelected.Columns["Key"].Title = selectedGridColumnInfo[(int)selectedGridColumn.colKey].columnLabel;
				grdSelected.Columns["Key"].VisibleIndex = selectedGridColumnInfo[(int)selectedGridColumn.colKey].columnDisplayIndex;
				grdSelected.Columns["DisplayId"].Visible = selectedGridColumnInfo[(int)selectedGridColumn.colID].columnVisible;
				grdSelected.Columns["DisplayId"].Title = selectedGridColumnInfo[(int)selectedGridColumn.colID].columnLabel;
				grdSelected.Columns["DisplayId"].VisibleIndex = selectedGridColumnInfo[(int)selectedGridColumn.colID].columnDisplayIndex;
				grdSelected.Columns["Description"].Visible = selectedGridColumnInfo[(int)selectedGridColumn.colDescription].columnVisible;
				grdSelected.Columns["Description"].Title = selectedGridColumnInfo[(int)selectedGridColumn.colDescription].columnLabel;
				grdSelected.Columns["Description"].VisibleIndex = selectedGridColumnInfo[(int)selectedGridColumn.colDescription].columnDisplayIndex;
				grdSelected.Columns["PayerId"].Visible = selectedGridColumnInfo[(int)selectedGridColumn.colPayerId].columnVisible;
				grdSelected.Columns["PayerId"].Title = selectedGridColumnInfo[(int)selectedGridColumn.colPayerId].columnLabel;
				grdSelected.Columns["PayerId"].VisibleIndex = selectedGridColumnInfo[(int)selectedGridColumn.colPayerId].columnDisplayIndex;
				grdSelected.Columns["PayerName"].Visible = selectedGridColumnInfo[(int)selectedGridColumn.colPayerName].columnVisible;
				grdSelected.Columns["PayerName"].Title = selectedGridColumnInfo[(int)selectedGridColumn.colPayerName].columnLabel;
				grdSelected.Columns["PayerName"].VisibleIndex = selectedGridColumnInfo[(int)selectedGridColumn.colPayerName].columnDisplayIndex;
				grdSelected.EndInit();
				// The selected grid is sized by the same rule as the available grid.
				SetGridColumnWidths(grdSelected);
			}
			catch (TortaraException nle)
			{
				nle.CallStack.Push(CLASS_NAME, lsMethodName);
				throw nle;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, lsMethodName, se);
			}
			catch (System.Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, lsMethodName, e);
			}
		}

		/// <summary>
		/// This static helper serves both grids. It looks up columns named DisplayId, Description
		/// and PayerName, so both grids must be bound to PatientPayerItem lists first.
		/// </summary>
		private static void SetGridColumnWidths(NGrid grid)
		{
			// The ID column is sized to its content first, because the widths of the other two
			// columns are worked out from what is left.
			grid.Columns["DisplayId"].Width =
				grid.Columns["DisplayId"].GetFittedWidth();
			// The ID column keeps its fitted width, and the rest, less 19 pixels, is split evenly
			// between Description and PayerName. For example, a 272-wide grid with a 60-wide ID
			// column gives (272 - 60 - 19) / 2 = 96 each, with integer division dropping the
			// remainder.
			int liTemp = (grid.Width - grid.Columns["DisplayId"].Width - 19) / 2;
			grid.Columns["Description"].Width = liTemp;
			grid.Columns["PayerName"].Width = liTemp;
		}

		/// <summary>
		/// Add and Add All call this before moving an item into the selected list.
		/// </summary>
		protected bool shouldAdd(PatientPayerItem item)
		{
			string lsMethodName = "shouldAdd()";
			try
			{
				// True when no selected item has the same Key, so the selected list never holds
				// two items for one patient key.
				return SelectedCollection.All(i => i.Key != item.Key);
			}
			catch (TortaraException nle)
			{
				nle.CallStack.Push(CLASS_NAME, lsMethodName);
				throw nle;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, lsMethodName, se);
			}
			catch (System.Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, lsMethodName, e);
			}
		}

		/// <summary>
		/// Remove and Remove All call this before moving an item back to the available list.
		/// </summary>
		protected bool shouldRemove(PatientPayerItem item)
		{
			string lsMethodName = "shouldRemove()";
			try
			{
				// True when no available item has the same Key, so moving an item back cannot
				// duplicate a key in the available list.
				return AvailableCollection.All(i => i.Key != item.Key);
			}
			catch (TortaraException nle)
			{
				nle.CallStack.Push(CLASS_NAME, lsMethodName);
				throw nle;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, lsMethodName, se);
			}
			catch (System.Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, lsMethodName, e);
			}
		}

		/// <summary>
		/// Designer-generated layout. The cboSiteGroup handler is attached in code, not here.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatientSelectionEligibilityWithPayer));
			this.pnlTop = new Tortara.Framework.Controls.NPanel();
			this.grpSearch = new Tortara.Framework.Controls.NGroupBox();
			this.cboPayer = new Tortara.Framework.Controls.NStandardCombo();
			this.cboReceiverFormat = new Tortara.Framework.Controls.NStandardCombo();
			this.lblPayer = new Tortara.Framework.Controls.NLabel();
			this.lblReceiverFormat = new Tortara.Framework.Controls.NLabel();
			this.cboSiteGroup = new Tortara.Framework.Controls.NStandardCombo();
			this.lblSiteGroup = new Tortara.Framework.Controls.NLabel();
			this.txtPatientName = new System.Windows.Forms.TextBox();
			this.lblName = new System.Windows.Forms.Label();
			this.cboCounselor = new Tortara.Framework.Controls.NStandardCombo();
			this.lblPhase = new Tortara.Framework.Controls.NLabel();
			this.lblCounselor = new Tortara.Framework.Controls.NLabel();
			this.cboPhase = new Tortara.Framework.Controls.NStandardCombo();
			this.pnlBottom = new Tortara.Framework.Controls.NPanel();
			this.chkIncludeInactive = new Tortara.Framework.Controls.NCheckBox();
			this.btnCancel = new Tortara.Framework.Controls.NButton();
			this.btnOK = new Tortara.Framework.Controls.NButton();
			this.pnlMiddle = new Tortara.Framework.Controls.NPanel();
			this.grpGrid = new Tortara.Framework.Controls.NGroupBox();
			this.btnRemoveAll = new Tortara.Framework.Controls.NButton();
			this.btnRemove = new Tortara.Framework.Controls.NButton();
			this.btnAddAll = new Tortara.Framework.Controls.NButton();
			this.btnAdd = new Tortara.Framework.Controls.NButton();
			this.grdSelected = new Tortara.Framework.Controls.NGrid();
			this.dataRowTemplate2 = new Xceed.Grid.DataRow();
			this.visualGridElementStyle1 = new Xceed.Grid.VisualGridElementStyle();
			this.visualGridElementStyle2 = new Xceed.Grid.VisualGridElementStyle();
			this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
			this.grdAvailable = new Tortara.Framework.Controls.NGrid();
			this.dataRow1 = new Xceed.Grid.DataRow();
			this.visualGridElementStyle3 = new Xceed.Grid.VisualGridElementStyle();
			this.visualGridElementStyle4 = new Xceed.Grid.VisualGridElementStyle();
			this.columnManagerRow3 = new Xceed.Grid.ColumnManagerRow();
			this.lblSelected = new Tortara.Framework.Controls.NLabel();
			this.lblAvailable = new Tortara.Framework.Controls.NLabel();
			this.pnlDetail = new Tortara.Framework.Controls.NPanel();
			this.chkInactive = new Tortara.Framework.Controls.NCheckBox();
			this.pnlTop.SuspendLayout();
			this.grpSearch.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.pnlMiddle.SuspendLayout();
			this.grpGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdSelected)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdAvailable)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRow1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlTop
			// 
			this.pnlTop.AssociatedLabel = null;
			this.pnlTop.BackColor = System.Drawing.Color.Transparent;
			this.pnlTop.CanGrowHorizontally = false;
			this.pnlTop.CanGrowVertically = false;
			this.pnlTop.Controls.Add(this.grpSearch);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTop.FixedHeight = 0D;
			this.pnlTop.FixedWidth = 0D;
			this.pnlTop.HeightFactor = 1D;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Required = false;
			this.pnlTop.Size = new System.Drawing.Size(694, 91);
			this.pnlTop.TabIndex = 1;
			this.pnlTop.WidthFactor = 1D;
			// 
			// grpSearch
			// 
			this.grpSearch.AssociatedLabel = null;
			this.grpSearch.CanGrowHorizontally = false;
			this.grpSearch.CanGrowVertically = false;
			this.grpSearch.Controls.Add(this.cboPayer);
			this.grpSearch.Controls.Add(this.cboReceiverFormat);
			this.grpSearch.Controls.Add(this.lblPayer);
			this.grpSearch.Controls.Add(this.lblReceiverFormat);
			this.grpSearch.Controls.Add(this.cboSiteGroup);
			this.grpSearch.Controls.Add(this.lblSiteGroup);
			this.grpSearch.Controls.Add(this.txtPatientName);
			this.grpSearch.Controls.Add(this.lblName);
			this.grpSearch.Controls.Add(this.cboCounselor);
			this.grpSearch.Controls.Add(this.lblPhase);
			this.grpSearch.Controls.Add(this.lblCounselor);
			this.grpSearch.Controls.Add(this.cboPhase);
			this.grpSearch.FixedHeight = 0D;
			this.grpSearch.FixedWidth = 0D;
			this.grpSearch.HeightFactor = 1D;
			this.grpSearch.Location = new System.Drawing.Point(8, 9);
			this.grpSearch.Name = "grpSearch";
			this.grpSearch.Required = false;
			this.grpSearch.Size = new System.Drawing.Size(675, 75);
			this.grpSearch.TabIndex = 0;
			this.grpSearch.TabStop = false;
			this.grpSearch.Text = "Search Criteria";
			this.grpSearch.WidthFactor = 1D;
			// 
			// cboPayer
			// 
			this.cboPayer.AssociatedLabel = null;
			this.cboPayer.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboPayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPayer.FormattingEnabled = true;
			this.cboPayer.IsDirty = false;
			this.cboPayer.Location = new System.Drawing.Point(102, 44);
			this.cboPayer.Name = "cboPayer";
			this.cboPayer.Required = false;
			this.cboPayer.Size = new System.Drawing.Size(145, 21);
			this.cboPayer.TabIndex = 15;
			this.cboPayer.SelectedIndexChanged += new System.EventHandler(this.cboPayer_SelectedIndexChanged);
			// 
			// cboReceiverFormat
			// 
			this.cboReceiverFormat.AssociatedLabel = null;
			this.cboReceiverFormat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboReceiverFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboReceiverFormat.FormattingEnabled = true;
			this.cboReceiverFormat.IsDirty = false;
			this.cboReceiverFormat.Location = new System.Drawing.Point(102, 19);
			this.cboReceiverFormat.Name = "cboReceiverFormat";
			this.cboReceiverFormat.Required = false;
			this.cboReceiverFormat.Size = new System.Drawing.Size(145, 21);
			this.cboReceiverFormat.TabIndex = 14;
			this.cboReceiverFormat.SelectedIndexChanged += new System.EventHandler(this.cboReceiverFormat_SelectedIndexChanged);
			// 
			// lblPayer
			// 
			this.lblPayer.AssociatedLabel = null;
			this.lblPayer.IsDataLabel = false;
			this.lblPayer.Location = new System.Drawing.Point(3, 46);
			this.lblPayer.Name = "lblPayer";
			this.lblPayer.Required = false;
			this.lblPayer.Size = new System.Drawing.Size(100, 14);
			this.lblPayer.TabIndex = 13;
			this.lblPayer.Text = "Payer/Rate Group:";
			this.lblPayer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblReceiverFormat
			// 
			this.lblReceiverFormat.AssociatedLabel = null;
			this.lblReceiverFormat.IsDataLabel = false;
			this.lblReceiverFormat.Location = new System.Drawing.Point(3, 20);
			this.lblReceiverFormat.Name = "lblReceiverFormat";
			this.lblReceiverFormat.Required = false;
			this.lblReceiverFormat.Size = new System.Drawing.Size(95, 14);
			this.lblReceiverFormat.TabIndex = 12;
			this.lblReceiverFormat.Text = "Receiver Format:";
			this.lblReceiverFormat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cboSiteGroup
			// 
			this.cboSiteGroup.AssociatedLabel = null;
			this.cboSiteGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboSiteGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSiteGroup.FormattingEnabled = true;
			this.cboSiteGroup.IsDirty = false;
			this.cboSiteGroup.Location = new System.Drawing.Point(550, 44);
			this.cboSiteGroup.Name = "cboSiteGroup";
			this.cboSiteGroup.Required = false;
			this.cboSiteGroup.Size = new System.Drawing.Size(120, 21);
			this.cboSiteGroup.TabIndex = 11;
			// 
			// lblSiteGroup
			// 
			this.lblSiteGroup.AssociatedLabel = null;
			this.lblSiteGroup.IsDataLabel = false;
			this.lblSiteGroup.Location = new System.Drawing.Point(487, 48);
			this.lblSiteGroup.Name = "lblSiteGroup";
			this.lblSiteGroup.Required = false;
			this.lblSiteGroup.Size = new System.Drawing.Size(62, 13);
			this.lblSiteGroup.TabIndex = 10;
			this.lblSiteGroup.Text = "Site Group:";
			this.lblSiteGroup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtPatientName
			// 
			this.txtPatientName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtPatientName.Location = new System.Drawing.Point(337, 45);
			this.txtPatientName.Name = "txtPatientName";
			this.txtPatientName.Size = new System.Drawing.Size(145, 20);
			this.txtPatientName.TabIndex = 9;
			this.txtPatientName.TextChanged += new System.EventHandler(this.txtPatientName_TextChanged);
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(254, 48);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(82, 13);
			this.lblName.TabIndex = 8;
			this.lblName.Text = "Patient ID Filter:";
			this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cboCounselor
			// 
			this.cboCounselor.AssociatedLabel = null;
			this.cboCounselor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboCounselor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCounselor.FormattingEnabled = true;
			this.cboCounselor.IsDirty = false;
			this.cboCounselor.Location = new System.Drawing.Point(337, 19);
			this.cboCounselor.Name = "cboCounselor";
			this.cboCounselor.Required = false;
			this.cboCounselor.Size = new System.Drawing.Size(145, 21);
			this.cboCounselor.TabIndex = 1;
			this.cboCounselor.SelectedIndexChanged += new System.EventHandler(this.cboCounselor_SelectedIndexChanged);
			// 
			// lblPhase
			// 
			this.lblPhase.AssociatedLabel = null;
			this.lblPhase.IsDataLabel = false;
			this.lblPhase.Location = new System.Drawing.Point(488, 22);
			this.lblPhase.Name = "lblPhase";
			this.lblPhase.Required = false;
			this.lblPhase.Size = new System.Drawing.Size(48, 13);
			this.lblPhase.TabIndex = 5;
			this.lblPhase.Text = "Phase:";
			this.lblPhase.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblCounselor
			// 
			this.lblCounselor.AssociatedLabel = null;
			this.lblCounselor.IsDataLabel = false;
			this.lblCounselor.Location = new System.Drawing.Point(254, 21);
			this.lblCounselor.Name = "lblCounselor";
			this.lblCounselor.Required = false;
			this.lblCounselor.Size = new System.Drawing.Size(60, 14);
			this.lblCounselor.TabIndex = 4;
			this.lblCounselor.Text = "Counselor:";
			this.lblCounselor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cboPhase
			// 
			this.cboPhase.AssociatedLabel = null;
			this.cboPhase.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboPhase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPhase.FormattingEnabled = true;
			this.cboPhase.IsDirty = false;
			this.cboPhase.Location = new System.Drawing.Point(550, 19);
			this.cboPhase.Name = "cboPhase";
			this.cboPhase.Required = false;
			this.cboPhase.Size = new System.Drawing.Size(120, 21);
			this.cboPhase.TabIndex = 2;
			this.cboPhase.SelectedIndexChanged += new System.EventHandler(this.cboPhase_SelectedIndexChanged);
			// 
			// pnlBottom
			// 
			this.pnlBottom.AssociatedLabel = null;
			this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
			this.pnlBottom.CanGrowHorizontally = false;
			this.pnlBottom.CanGrowVertically = false;
			this.pnlBottom.Controls.Add(this.chkIncludeInactive);
			this.pnlBottom.Controls.Add(this.btnCancel);
			this.pnlBottom.Controls.Add(this.btnOK);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.FixedHeight = 0D;
			this.pnlBottom.FixedWidth = 0D;
			this.pnlBottom.HeightFactor = 1D;
			this.pnlBottom.Location = new System.Drawing.Point(0, 327);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Required = false;
			this.pnlBottom.Size = new System.Drawing.Size(694, 32);
			this.pnlBottom.TabIndex = 11;
			this.pnlBottom.WidthFactor = 1D;
			// 
			// chkIncludeInactive
			// 
			this.chkIncludeInactive.AssociatedLabel = null;
			this.chkIncludeInactive.AutoSize = true;
			this.chkIncludeInactive.IsDirty = false;
			this.chkIncludeInactive.Location = new System.Drawing.Point(8, 9);
			this.chkIncludeInactive.Name = "chkIncludeInactive";
			this.chkIncludeInactive.Required = false;
			this.chkIncludeInactive.Size = new System.Drawing.Size(173, 17);
			this.chkIncludeInactive.TabIndex = 13;
			this.chkIncludeInactive.Text = "Include Inactive Patients in List";
			this.chkIncludeInactive.CheckedChanged += new System.EventHandler(this.chkIncludeInactive_CheckedChanged);
			// 
			// btnCancel
			// 
			this.btnCancel.AssociatedLabel = null;
			this.btnCancel.AssociatedMenuName = null;
			this.btnCancel.ButtonFunction = NButton.ButtonType.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(608, 6);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Required = false;
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 12;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.AssociatedLabel = null;
			this.btnOK.AssociatedMenuName = null;
			this.btnOK.ButtonFunction = NButton.ButtonType.None;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(527, 6);
			this.btnOK.Name = "btnOK";
			this.btnOK.Required = false;
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 11;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// pnlMiddle
			// 
			this.pnlMiddle.AssociatedLabel = null;
			this.pnlMiddle.BackColor = System.Drawing.Color.Transparent;
			this.pnlMiddle.CanGrowHorizontally = false;
			this.pnlMiddle.CanGrowVertically = false;
			this.pnlMiddle.Controls.Add(this.grpGrid);
			this.pnlMiddle.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlMiddle.FixedHeight = 0D;
			this.pnlMiddle.FixedWidth = 0D;
			this.pnlMiddle.HeightFactor = 1D;
			this.pnlMiddle.Location = new System.Drawing.Point(0, 91);
			this.pnlMiddle.Name = "pnlMiddle";
			this.pnlMiddle.Required = false;
			this.pnlMiddle.Size = new System.Drawing.Size(694, 232);
			this.pnlMiddle.TabIndex = 3;
			this.pnlMiddle.WidthFactor = 1D;
			// 
			// grpGrid
			// 
			this.grpGrid.AssociatedLabel = null;
			this.grpGrid.BackColor = System.Drawing.Color.Transparent;
			this.grpGrid.CanGrowHorizontally = false;
			this.grpGrid.CanGrowVertically = false;
			this.grpGrid.Controls.Add(this.btnRemoveAll);
			this.grpGrid.Controls.Add(this.btnRemove);
			this.grpGrid.Controls.Add(this.btnAddAll);
			this.grpGrid.Controls.Add(this.btnAdd);
			this.grpGrid.Controls.Add(this.grdSelected);
			this.grpGrid.Controls.Add(this.grdAvailable);
			this.grpGrid.Controls.Add(this.lblSelected);
			this.grpGrid.Controls.Add(this.lblAvailable);
			this.grpGrid.FixedHeight = 0D;
			this.grpGrid.FixedWidth = 0D;
			this.grpGrid.HeightFactor = 1D;
			this.grpGrid.Location = new System.Drawing.Point(10, 6);
			this.grpGrid.Name = "grpGrid";
			this.grpGrid.Required = false;
			this.grpGrid.Size = new System.Drawing.Size(673, 220);
			this.grpGrid.TabIndex = 0;
			this.grpGrid.TabStop = false;
			this.grpGrid.WidthFactor = 1D;
			// 
			// btnRemoveAll
			// 
			this.btnRemoveAll.AssociatedLabel = null;
			this.btnRemoveAll.AssociatedMenuName = null;
			this.btnRemoveAll.BackColor = System.Drawing.Color.Transparent;
			this.btnRemoveAll.ButtonFunction = NButton.ButtonType.None;
			this.btnRemoveAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRemoveAll.Location = new System.Drawing.Point(292, 164);
			this.btnRemoveAll.Name = "btnRemoveAll";
			this.btnRemoveAll.Required = false;
			this.btnRemoveAll.Size = new System.Drawing.Size(90, 23);
			this.btnRemoveAll.TabIndex = 20;
			this.btnRemoveAll.Text = "<< Re&move All";
			this.btnRemoveAll.UseVisualStyleBackColor = false;
			this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.AssociatedLabel = null;
			this.btnRemove.AssociatedMenuName = null;
			this.btnRemove.BackColor = System.Drawing.Color.Transparent;
			this.btnRemove.ButtonFunction = NButton.ButtonType.None;
			this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRemove.Location = new System.Drawing.Point(292, 132);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Required = false;
			this.btnRemove.Size = new System.Drawing.Size(90, 23);
			this.btnRemove.TabIndex = 19;
			this.btnRemove.Text = "< &Remove";
			this.btnRemove.UseVisualStyleBackColor = false;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnAddAll
			// 
			this.btnAddAll.AssociatedLabel = null;
			this.btnAddAll.AssociatedMenuName = null;
			this.btnAddAll.BackColor = System.Drawing.Color.Transparent;
			this.btnAddAll.ButtonFunction = NButton.ButtonType.None;
			this.btnAddAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAddAll.Location = new System.Drawing.Point(292, 84);
			this.btnAddAll.Name = "btnAddAll";
			this.btnAddAll.Required = false;
			this.btnAddAll.Size = new System.Drawing.Size(90, 23);
			this.btnAddAll.TabIndex = 18;
			this.btnAddAll.Text = "A&dd All >>";
			this.btnAddAll.UseVisualStyleBackColor = false;
			this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.AssociatedLabel = null;
			this.btnAdd.AssociatedMenuName = null;
			this.btnAdd.BackColor = System.Drawing.Color.Transparent;
			this.btnAdd.ButtonFunction = NButton.ButtonType.None;
			this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAdd.Location = new System.Drawing.Point(292, 52);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Required = false;
			this.btnAdd.Size = new System.Drawing.Size(90, 23);
			this.btnAdd.TabIndex = 17;
			this.btnAdd.Text = "&Add >";
			this.btnAdd.UseVisualStyleBackColor = false;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// grdSelected
			// 
			this.grdSelected.AllowCellNavigation = false;
			this.grdSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.grdSelected.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.grdSelected.DataRowTemplate = this.dataRowTemplate2;
			this.grdSelected.DataRowTemplateStyles.Add(this.visualGridElementStyle1);
			this.grdSelected.DataRowTemplateStyles.Add(this.visualGridElementStyle2);
			this.grdSelected.FixedColumnSplitter.Visible = false;
			this.grdSelected.FixedHeaderRows.Add(this.columnManagerRow2);
			this.grdSelected.GridLineBackColor = System.Drawing.Color.White;
			this.grdSelected.GridLineColor = System.Drawing.Color.LightSteelBlue;
			this.grdSelected.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			this.grdSelected.Location = new System.Drawing.Point(393, 31);
			this.grdSelected.Name = "grdSelected";
			this.grdSelected.ReadOnly = true;
			this.grdSelected.RowSelectorPane.Visible = false;
			this.grdSelected.SelectionBackColor = System.Drawing.Color.SteelBlue;
			this.grdSelected.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			this.grdSelected.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.grdSelected.Size = new System.Drawing.Size(272, 178);
			this.grdSelected.TabIndex = 21;
			this.grdSelected.Title = "";
			this.grdSelected.TreeLineColor = System.Drawing.Color.Gray;
			this.grdSelected.UIStyle = Xceed.UI.UIStyle.Office2007;
			this.grdSelected.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdSelected_MouseDoubleClick);
			// 
			// visualGridElementStyle1
			// 
			this.visualGridElementStyle1.BackColor = System.Drawing.Color.White;
			// 
			// visualGridElementStyle2
			// 
			this.visualGridElementStyle2.BackColor = System.Drawing.Color.Beige;
			// 
			// grdAvailable
			// 
			this.grdAvailable.AllowCellNavigation = false;
			this.grdAvailable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.grdAvailable.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.grdAvailable.DataRowTemplate = this.dataRow1;
			this.grdAvailable.DataRowTemplateStyles.Add(this.visualGridElementStyle3);
			this.grdAvailable.DataRowTemplateStyles.Add(this.visualGridElementStyle4);
			this.grdAvailable.FixedColumnSplitter.Visible = false;
			this.grdAvailable.FixedHeaderRows.Add(this.columnManagerRow3);
			this.grdAvailable.GridLineBackColor = System.Drawing.Color.White;
			this.grdAvailable.GridLineColor = System.Drawing.Color.LightSteelBlue;
			this.grdAvailable.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			this.grdAvailable.Location = new System.Drawing.Point(8, 31);
			this.grdAvailable.Name = "grdAvailable";
			this.grdAvailable.ReadOnly = true;
			this.grdAvailable.RowSelectorPane.Visible = false;
			this.grdAvailable.SelectionBackColor = System.Drawing.Color.SteelBlue;
			this.grdAvailable.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			this.grdAvailable.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.grdAvailable.Size = new System.Drawing.Size(272, 178);
			this.grdAvailable.TabIndex = 16;
			this.grdAvailable.Title = "";
			this.grdAvailable.TreeLineColor = System.Drawing.Color.Gray;
			this.grdAvailable.UIStyle = Xceed.UI.UIStyle.Office2007;
			this.grdAvailable.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdAvailable_MouseDoubleClick);
			// 
			// visualGridElementStyle3
			// 
			this.visualGridElementStyle3.BackColor = System.Drawing.Color.White;
			// 
			// visualGridElementStyle4
			// 
			this.visualGridElementStyle4.BackColor = System.Drawing.Color.Beige;
			// 
			// lblSelected
			// 
			this.lblSelected.AssociatedLabel = null;
			this.lblSelected.BackColor = System.Drawing.Color.Transparent;
			this.lblSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSelected.IsDataLabel = false;
			this.lblSelected.Location = new System.Drawing.Point(390, 13);
			this.lblSelected.Name = "lblSelected";
			this.lblSelected.Required = false;
			this.lblSelected.Size = new System.Drawing.Size(272, 16);
			this.lblSelected.TabIndex = 23;
			this.lblSelected.Text = "Selected";
			this.lblSelected.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblAvailable
			// 
			this.lblAvailable.AssociatedLabel = null;
			this.lblAvailable.BackColor = System.Drawing.Color.Transparent;
			this.lblAvailable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAvailable.IsDataLabel = false;
			this.lblAvailable.Location = new System.Drawing.Point(8, 13);
			this.lblAvailable.Name = "lblAvailable";
			this.lblAvailable.Required = false;
			this.lblAvailable.Size = new System.Drawing.Size(272, 16);
			this.lblAvailable.TabIndex = 22;
			this.lblAvailable.Text = "Available";
			this.lblAvailable.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pnlDetail
			// 
			this.pnlDetail.AssociatedLabel = null;
			this.pnlDetail.BackColor = System.Drawing.Color.Transparent;
			this.pnlDetail.CanGrowHorizontally = false;
			this.pnlDetail.CanGrowVertically = false;
			this.pnlDetail.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlDetail.FixedHeight = 0D;
			this.pnlDetail.FixedWidth = 0D;
			this.pnlDetail.HeightFactor = 1D;
			this.pnlDetail.Location = new System.Drawing.Point(0, 323);
			this.pnlDetail.Name = "pnlDetail";
			this.pnlDetail.Required = false;
			this.pnlDetail.Size = new System.Drawing.Size(694, 4);
			this.pnlDetail.TabIndex = 12;
			this.pnlDetail.WidthFactor = 1D;
			// 
			// chkInactive
			// 
			this.chkInactive.AssociatedLabel = null;
			this.chkInactive.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkInactive.IsDirty = false;
			this.chkInactive.Location = new System.Drawing.Point(11, 7);
			this.chkInactive.Name = "chkInactive";
			this.chkInactive.Required = false;
			this.chkInactive.Size = new System.Drawing.Size(144, 14);
			this.chkInactive.TabIndex = 2;
			this.chkInactive.Text = "Include Inactive Patients";
			// 
			// PatientSelectionEligibilityWithPayer
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(694, 359);
			this.Controls.Add(this.pnlTop);
			this.Controls.Add(this.pnlMiddle);
			this.Controls.Add(this.pnlDetail);
			this.Controls.Add(this.pnlBottom);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PatientSelectionEligibilityWithPayer";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "PatientSelectionEligibilityWithPayer";
			this.pnlTop.ResumeLayout(false);
			this.grpSearch.ResumeLayout(false);
			this.grpSearch.PerformLayout();
			this.pnlBottom.ResumeLayout(false);
			this.pnlBottom.PerformLayout();
			this.pnlMiddle.ResumeLayout(false);
			this.grpGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdSelected)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdAvailable)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRow1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The designer wires this handler to the inactive box in the bottom panel.
		/// </summary>
		private void chkIncludeInactive_CheckedChanged(object sender, EventArgs e)
		{
			string lsMethodName = "chkIncludeInactive_CheckedChanged";
			try
			{
				// Any change of the inactive box re-runs the whole filter once loading is over.
				if (!mbLoading)
				{
					LoadAvailableGrid();
				}
			}
			catch (TortaraException nle)
			{
				nle.CallStack.Push(CLASS_NAME, lsMethodName);
				Error.Show(nle);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, se));
			}
			catch (Exception e1)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, e1));
			}
		}

		private void txtPatientID_TextChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Because the whole available list is rebuilt on each change, deleting characters brings
		/// back items that were filtered out earlier.
		/// </summary>
		private void txtPatientName_TextChanged(object sender, EventArgs e)
		{
			string lsMethodName = "txtPatientName_TextChanged";
			try
			{
				// Each keystroke re-runs the whole filter against the local rows.
				if (!mbLoading)
				{
					LoadAvailableGrid();
				}
			}
			catch (TortaraException nle)
			{
				nle.CallStack.Push(CLASS_NAME, lsMethodName);
				Error.Show(nle);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, se));
			}
			catch (Exception e1)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, e1));
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			string lsMethodName = "btnCancel_Click()";
			try
			{
				// Display returns SelectedCollection rather than a DialogResult, so emptying it
				// here is what makes a cancel return an empty list.
				SelectedCollection.Clear();
				// Close ends ShowDialog, and Display then returns the emptied list.
				Close();
			}
			catch (TortaraException nle)
			{
				nle.CallStack.Push(CLASS_NAME, lsMethodName);
				Error.Show(nle);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, se));
			}
			catch (Exception e1)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, e1));
			}
		}

		/// <summary>
		/// This method is virtual so that a subclass can check or change the selection before the
		/// form closes.
		/// </summary>
		protected virtual void btnOK_Click(object sender, EventArgs e)
		{
			string lsMethodName = "btnOK_Click()";
			try
			{
				// Display does not read DialogResult. The caller receives whatever
				// SelectedCollection holds.
				this.DialogResult = DialogResult.OK;
				// SelectedCollection is left as it is, so the caller receives exactly what the
				// right grid shows.
				Close();
			}
			catch (TortaraException nle)
			{
				nle.CallStack.Push(CLASS_NAME, lsMethodName);
				Error.Show(nle);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, se));
			}
			catch (Exception e1)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, e1));
			}
		}

		/// <summary>
		/// Add moves the current available row into the selected list and rebinds both grids. It
		/// then highlights a neighbouring row, so repeated Add clicks work down the list.
		/// </summary>
		private void Add()
		{
			string lsMethodName = "Add";
			try
			{
				// Nothing happens unless the available grid has both a current row and a
				// highlighted row.
				if (cmAvailable.Position >= 0 && cmAvailable.Current != null && grdAvailable.SelectedRows.Count > 0)
				{
					// Current is the bound PatientPayerItem itself, so the same object moves
					// between the two lists.
					PatientPayerItem selected = (PatientPayerItem)cmAvailable.Current;
					// Position and count are taken before the item leaves the list, because they
					// decide which row is highlighted afterwards.
					int selectedRowPosition = cmAvailable.Position;
					int totalCount = cmAvailable.Count;

					// shouldAdd compares Keys against the selected list.
					if (shouldAdd(selected))
						SelectedCollection.Add(selected);

					// The item leaves the available list even when shouldAdd is false. A duplicate
					// by Key simply drops out instead of being added twice.
					AvailableCollection.Remove(selected);

					// Both grids are rebound in full, because each list has changed by one item.
					grdAvailable.BeginInit();
					// List<T> raises no change notifications. The grid is pointed at the list
					// again and its currency manager refreshed so that the removal and the
					// addition show.
					grdAvailable.DataBindings.Clear();
					grdAvailable.DataSource = AvailableCollection;
					cmAvailable = (CurrencyManager)this.BindingContext[AvailableCollection];
					cmAvailable.Refresh();
					grdAvailable.EndInit();
					SetGridColumnWidths(grdAvailable);

					grdSelected.BeginInit();
					grdSelected.DataBindings.Clear();
					grdSelected.DataSource = SelectedCollection;
					cmSelected = (CurrencyManager)this.BindingContext[SelectedCollection];
					cmSelected.Refresh();
					grdSelected.EndInit();
					SetGridColumnWidths(grdSelected);

					// After the last row is moved the list is empty, so nothing is highlighted.
					if (cmAvailable.Count > 0)
					{
						// If the moved row was the last one, the new last row is highlighted.
						// Otherwise the row that slid into the same position is. With 5 rows,
						// moving index 4 selects index 3, and moving index 2 selects the former
						// index 3, now at 2. Count > 0 above ensures position - 1 is not negative
						// here.
						if (selectedRowPosition == totalCount - 1)
						{
							grdAvailable.SelectedRows.Clear();
							grdAvailable.SelectedRows.Add(grdAvailable.DataRows[selectedRowPosition - 1]);
							grdAvailable.FirstVisibleRow = grdAvailable.DataRows[selectedRowPosition - 1];
							// The currency manager is moved as well, so the next Add takes the row
							// that is now highlighted.
							cmAvailable.Position = selectedRowPosition - 1;
						}
						else
						{
							grdAvailable.SelectedRows.Clear();
							grdAvailable.SelectedRows.Add(grdAvailable.DataRows[selectedRowPosition]);
							grdAvailable.FirstVisibleRow = grdAvailable.DataRows[selectedRowPosition];
							cmAvailable.Position = selectedRowPosition;
						}
					}
				}
			}
			catch (TortaraException nle)
			{
				nle.CallStack.Push(CLASS_NAME, lsMethodName);
				throw nle;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, lsMethodName, se);
			}
			catch (Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, lsMethodName, e);
			}
		}

		/// <summary>
		/// Add rethrows its errors, and this handler is where they are shown.
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			string lsMethodName = "btnAdd_Click()";
			try
			{
				Add();
			}
			catch (TortaraException nle)
			{
				nle.CallStack.Push(CLASS_NAME, lsMethodName);
				Error.Show(nle);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, se));
			}
			catch (Exception e1)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, e1));
			}
		}

		/// <summary>
		/// This moves everything now in the available list, which is only what passes the current
		/// filters and name text, not every row that was fetched.
		/// </summary>
		private void btnAddAll_Click(object sender, EventArgs e)
		{
			string lsMethodName = "btnAddAll_Click()";
			try
			{
				// Items whose Key is already selected are dropped rather than added. The loop ends
				// only when the available list is empty.
				while (AvailableCollection.Count > 0)
				{
					// The loop always takes index 0 and removes it, so the list shrinks by one on
					// each pass.
					PatientPayerItem selected = AvailableCollection[0];

					if (shouldAdd(selected))
						SelectedCollection.Add(selected);

					AvailableCollection.Remove(selected);
				}

				// The grids are rebound once after the loop rather than once per item.
				grdAvailable.BeginInit();
				grdAvailable.DataBindings.Clear();
				grdAvailable.DataSource = AvailableCollection;
				cmAvailable = (CurrencyManager)this.BindingContext[AvailableCollection];
				cmAvailable.Refresh();
				grdAvailable.EndInit();
				SetGridColumnWidths(grdAvailable);

				grdSelected.BeginInit();
				grdSelected.DataBindings.Clear();
				grdSelected.DataSource = SelectedCollection;
				cmSelected = (CurrencyManager)this.BindingContext[SelectedCollection];
				cmSelected.Refresh();
				grdSelected.EndInit();
				SetGridColumnWidths(grdSelected);
			}
			catch (TortaraException nle)
			{
				nle.CallStack.Push(CLASS_NAME, lsMethodName);
				Error.Show(nle);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, se));
			}
			catch (Exception e1)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, e1));
			}
		}

		/// <summary>
		/// This moves every selected item back, then rebuilds the available list from the filter
		/// rows.
		/// </summary>
		protected void btnRemoveAll_Click(object sender, EventArgs e)
		{
			string lsMethodName = "btnRemoveAll_Click";
			try
			{
				while (SelectedCollection.Count > 0)
				{
					// The loop always takes index 0, and each pass removes that item from the
					// selected list.
					PatientPayerItem selected = SelectedCollection[0];

					// shouldRemove keeps the available list free of duplicate Keys.
					if (shouldRemove(selected))
						AvailableCollection.Add(selected);

					SelectedCollection.Remove(selected);
				}

				grdAvailable.BeginInit();
				grdAvailable.DataBindings.Clear();
				grdAvailable.DataSource = AvailableCollection;
				cmAvailable = (CurrencyManager)this.BindingContext[AvailableCollection];
				cmAvailable.Refresh();
				grdAvailable.EndInit();
				SetGridColumnWidths(grdAvailable);

				grdSelected.BeginInit();
				grdSelected.DataBindings.Clear();
				grdSelected.DataSource = SelectedCollection;
				cmSelected = (CurrencyManager)this.BindingContext[SelectedCollection];
				cmSelected.Refresh();
				grdSelected.EndInit();
				SetGridColumnWidths(grdSelected);
				// The available list is rebuilt from the filter rows, so it ends up holding what
				// the current filters allow, not just the items moved back.
				LoadAvailableGrid();
			}
			catch (TortaraException nle)
			{
				nle.CallStack.Push(CLASS_NAME, lsMethodName);
				Error.Show(nle);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, se));
			}
			catch (Exception e1)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, e1));
			}
		}

		/// <summary>
		/// Remove moves the current selected row back to the available list, highlights a
		/// neighbouring row and then rebuilds the available list from the filter rows.
		/// </summary>
		private void Remove()
		{
			string lsMethodName = "Remove";
			try
			{
				// Nothing happens unless the selected grid has both a current row and a
				// highlighted row.
				if (cmSelected.Position >= 0 && cmSelected.Current != null && grdSelected.SelectedRows.Count > 0)
				{
					PatientPayerItem selected = (PatientPayerItem)cmSelected.Current;
					int selectedRowPosition = cmSelected.Position;
					// The position and count are read before the removal, because they decide
					// which row is highlighted afterwards.
					int totalCount = cmSelected.Count;

					if (shouldRemove(selected))
						AvailableCollection.Add(selected);

					SelectedCollection.Remove(selected);

					grdAvailable.BeginInit();
					grdAvailable.DataBindings.Clear();
					grdAvailable.DataSource = AvailableCollection;
					cmAvailable = (CurrencyManager)this.BindingContext[AvailableCollection];
					cmAvailable.Refresh();
					grdAvailable.EndInit();
					SetGridColumnWidths(grdAvailable);

					grdSelected.BeginInit();
					grdSelected.DataBindings.Clear();
					grdSelected.DataSource = SelectedCollection;
					cmSelected = (CurrencyManager)this.BindingContext[SelectedCollection];
					cmSelected.Refresh();
					grdSelected.EndInit();
					SetGridColumnWidths(grdSelected);

					if (cmSelected.Count > 0)
					{
						// This uses the same neighbour rule as Add. Removing the last row
						// highlights the new last row, and otherwise the row now at the same
						// position is highlighted.
						if (selectedRowPosition == totalCount - 1)
						{
							grdSelected.SelectedRows.Clear();
							grdSelected.SelectedRows.Add(grdSelected.DataRows[selectedRowPosition - 1]);
							grdSelected.FirstVisibleRow = grdSelected.DataRows[selectedRowPosition - 1];
						}
						else
						{
							grdSelected.SelectedRows.Clear();
							grdSelected.SelectedRows.Add(grdSelected.DataRows[selectedRowPosition]);
							grdSelected.FirstVisibleRow = grdSelected.DataRows[selectedRowPosition];
						}
					}
					// From here on, savedCollection and SelectedCollection are the same list
					// object, so a change to one shows in the other.
					savedCollection = SelectedCollection;
					// The available list is rebuilt from the filter rows using the current combos,
					// so the returned item appears only if it still matches the filters.
					LoadAvailableGrid();
				}
			}
			catch (TortaraException nle)
			{
				nle.CallStack.Push(CLASS_NAME, lsMethodName);
				throw nle;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, lsMethodName, se);
			}
			catch (Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, lsMethodName, e);
			}
		}


		/// <summary>
		/// Remove rethrows its errors, and this handler is where they are shown.
		/// </summary>
		private void btnRemove_Click(object sender, EventArgs e)
		{
			string lsMethodName = "btnRemove_Click()";
			try
			{
				Remove();
			}
			catch (TortaraException nle)
			{
				nle.CallStack.Push(CLASS_NAME, lsMethodName);
				Error.Show(nle);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, se));
			}
			catch (Exception e1)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, e1));
			}
		}

		/// <summary>
		/// A double-click in the right grid acts the same as the Remove button.
		/// </summary>
		private void grdSelected_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			string lsMethodName = "grdSelected_MouseDoubleClick";
			try
			{
				Remove();
			}
			catch (TortaraException nle)
			{
				nle.CallStack.Push(CLASS_NAME, lsMethodName);
				Error.Show(nle);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, se));
			}
			catch (Exception e1)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, e1));
			}
		}

		/// <summary>
		/// A double-click in the left grid acts the same as the Add button.
		/// </summary>
		private void grdAvailable_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			string lsMethodName = "grdAvailable_MouseDoubleClick";
			try
			{
				Add();
			}
			catch (TortaraException nle)
			{
				nle.CallStack.Push(CLASS_NAME, lsMethodName);
				Error.Show(nle);
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, se));
			}
			catch (Exception e1)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, lsMethodName, e1));
			}
		}
	}
}
