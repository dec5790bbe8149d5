/*
 * Shows and edits the rights of one user or security group on the objects of one security type.
 * Display builds the level and type lists. SelectUserOrGroup then picks the user or group, and
 * LoadRights reads the objects and the held rights from the services into dtRights, which the grid
 * shows with a check box for each right. The three combos reload the rights when they change. The
 * bIsLoading flag stops the events raised by changes made from code from loading rights before
 * every selection is set. SaveRights turns the ticks back into permissions, compared with the
 * rights kept from the last load, then sends them and reloads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Security;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Core.Shared.Security;

namespace Tortara.Framework.Forms
{
	/// <summary>
	/// Security (menu mnuSecurity, and Employee Profile's Security button for one employee): the
	/// rights of a user or a security group on each securable object of one security type, as the
	/// SecurityAccessCollection checks them (activate, add, edit, delete, print; save is add or
	/// edit), saved through the UserGroupSecurityAccessCollection service. The screens read a
	/// user's rights at log-on, so a change is checked from the next log-on.
	/// Arguments: the user id and the group id to open on (either may be empty).
	/// </summary>
	public class BaseSecurityForm : CenteredSdiChildDoc
	{
		private const string CLASS_NAME = "BaseSecurityForm";

		private const string COL_OBJECT_ID = "object_id";
		private const string COL_CAPTION = "caption";
		/// <summary>
		/// These are the data table's column names for the five rights; the titles in LoadRights
		/// follow this order, and SaveRights reads each one by name.
		/// </summary>
		private static readonly string[] RightColumns = { "access", "add", "edit", "delete", "print" };

		private Tortara.Framework.Controls.NGroupBox grpSecurityItem;
		private Tortara.Framework.Controls.NLabel lblSecurityType;
		private Tortara.Framework.Controls.NLabel lblUserGroup;
		private Tortara.Framework.Controls.NLabel lblSecurityObjectType;
		private Tortara.Framework.Controls.NStandardCombo cboSecurityType;
		private Tortara.Framework.Controls.NStandardCombo cboUserGroupItem;
		private Tortara.Framework.Controls.NStandardCombo cboSecurityObjectType;
		private Tortara.Framework.Controls.NGroupBox grpSecurityItems;
		private Tortara.Framework.Controls.NGrid grdSecurity;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Tortara.Framework.Controls.NButton btnClose;
		private Tortara.Framework.Controls.NButton btnSave;

		/// <summary>
		/// This table holds the rows of the last load, one per object; the grid edits them in place
		/// and SaveRights reads the ticks back from them.
		/// </summary>
		private DataTable dtRights;
		/// <summary>
		/// These are the rights as held at the last load; SaveRights looks up each object's earlier
		/// permissions here to tell a right inherited from a group from the level's own.
		/// </summary>
		private UserGroupSecurityAccessCollection accessCollection;
		/// <summary>
		/// The flag is true while lists or selections are set from code, so the
		/// SelectedIndexChanged handlers that fire then do not load rights for a half-set
		/// selection.
		/// </summary>
		private bool bIsLoading;

		public BaseSecurityForm()
		{
			InitializeComponent();
		}

		public override void Display(params object[] arguments)
		{
			// Each argument is turned into its text, and null stays null, so both overloads open
			// the screen the same way.
			Display(arguments == null ? null : arguments.Select(a => a == null ? null : a.ToString()).ToArray());
		}

		/// <summary>
		/// Fills the lists and opens on the user (arguments[0]) or group (arguments[1]) given, else
		/// on the signed-in user.
		/// </summary>
		public override void Display(params string[] arguments)
		{
			string methodName = "Display";
			try
			{
				// Binding the lists and setting the object type below raise SelectedIndexChanged;
				// the flag makes those handlers skip LoadRights until SelectUserOrGroup has set
				// every combo.
				bIsLoading = true;
				DataTable levels = new DataTable();
				levels.Columns.Add("id", typeof(int));
				levels.Columns.Add("description", typeof(string));
				levels.Rows.Add((int)CommonEnumerators.GroupLevelType.enuUser, "User");
				levels.Rows.Add((int)CommonEnumerators.GroupLevelType.enuGroup, "Group");
				cboSecurityType.DisplayMember = "description";
				cboSecurityType.ValueMember = "id";
				cboSecurityType.DataSource = levels;

				DataTable types = new DataTable();
				types.Columns.Add("id", typeof(int));
				types.Columns.Add("description", typeof(string));
				// There is one row for each SecurityType value, with its enum name as the text, so
				// a new enum member shows up in the list.
				foreach (CommonEnumerators.SecurityType type in Enum.GetValues(typeof(CommonEnumerators.SecurityType)))
				{
					types.Rows.Add((int)type, type.ToString());
				}
				cboSecurityObjectType.DisplayMember = "description";
				cboSecurityObjectType.ValueMember = "id";
				cboSecurityObjectType.DataSource = types;

				cboSecurityObjectType.SelectedValue = (int)CommonEnumerators.SecurityType.Screen;
				SelectUserOrGroup(arguments);
				// Save is enabled only when the signed-in user's own rights grant save on this
				// screen's SecurityObjectID.
				btnSave.Enabled = SdiParent.appObject.SecurityAccessCollection.HasSavePermission((short)SecurityAccessGroups.Surgery, SecurityObjectID);
				base.Display(arguments);
			}
			catch (TortaraException ne)
			{
				// The method's name is added to the call stack and the exception is rethrown; the
				// event handlers below are where errors are finally shown with Error.Show.
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, methodName, e);
			}
			finally
			{
				// The flag is cleared even on failure, so the combos respond again afterwards.
				bIsLoading = false;
			}
		}

		/// <summary>Opened again for another employee (Employee Profile's Security button): shows that one.</summary>
		public override void RefreshScreen(params string[] arguments)
		{
			string methodName = "RefreshScreen";
			try
			{
				// When every argument is null or empty, the current selection is left as it is.
				if (arguments != null && arguments.Any(a => !string.IsNullOrEmpty(a)))
				{
					SelectUserOrGroup(arguments);
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, methodName, e);
			}
		}

		/// <summary>The user (arguments[0]) or group (arguments[1]) given, else the signed-in user, and its rights.</summary>
		private void SelectUserOrGroup(string[] arguments)
		{
			// For example, {"12", "7"} opens on user 12, because a user id wins; {"", "7"} opens
			// on group 7; null or {"", ""} opens on the signed-in user.
			string userID = arguments != null && arguments.Length > 0 ? arguments[0] : null;
			string groupID = arguments != null && arguments.Length > 1 ? arguments[1] : null;
			bool isGroup = string.IsNullOrEmpty(userID) && !string.IsNullOrEmpty(groupID);

			// Refilling the list and the two SelectedValue assignments each raise
			// SelectedIndexChanged; with the flag set, the rights load only once, after the flag
			// is cleared.
			bIsLoading = true;
			cboSecurityType.SelectedValue = (int)(isGroup ? CommonEnumerators.GroupLevelType.enuGroup : CommonEnumerators.GroupLevelType.enuUser);
			FillUsersOrGroups();
			cboUserGroupItem.SelectedValue = Convert.ToInt32(isGroup ? groupID : string.IsNullOrEmpty(userID) ? SdiParent.appObject.UserID.ToString() : userID);
			bIsLoading = false;
			LoadRights();
		}

		/// <summary>The users (id, full name) or the security groups, as the level chosen.</summary>
		private void FillUsersOrGroups()
		{
			string methodName = "FillUsersOrGroups";
			try
			{
				// The level combo decides what fills cboUserGroupItem: security groups from the
				// service, or active users from common_user_profile_v.
				if (Convert.ToInt32(cboSecurityType.SelectedValue) == (int)CommonEnumerators.GroupLevelType.enuGroup)
				{
					// Task.Run(...).Result blocks until the service answers, and a failure arrives
					// wrapped in an AggregateException, which the general catch wraps again; a
					// null answer gives an empty list.
					List<SecurityGroupDTO> groups = Task.Run(() => SecurityGroupServiceWrapper.GetSecurityGroups(false)).Result ?? new List<SecurityGroupDTO>();
					// DataSource is cleared first so that the new DisplayMember and ValueMember
					// are not applied to the previous list.
					cboUserGroupItem.DataSource = null;
					cboUserGroupItem.DisplayMember = "description";
					cboUserGroupItem.ValueMember = "id";
					cboUserGroupItem.DataSource = groups;
				}
				else
				{
					Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(SdiParent.Server, "id", "full_name", "common_user_profile_v", cboUserGroupItem, "active_user = 1", false, false);
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, methodName, e);
			}
		}

		/// <summary>
		/// One row a securable object of the type chosen, ticked where the user or group has the
		/// right.
		/// </summary>
		private void LoadRights()
		{
			string methodName = "LoadRights";
			try
			{
				// While the flag is set, or before both the user or group and the type have a
				// value, the method returns and the grid keeps what it showed.
				if (bIsLoading || cboUserGroupItem.SelectedValue == null || cboSecurityObjectType.SelectedValue == null)
				{
					return;
				}
				int level = Convert.ToInt32(cboSecurityType.SelectedValue);
				int userOrGroupID = Convert.ToInt32(cboUserGroupItem.SelectedValue);
				short securityType = Convert.ToInt16(cboSecurityObjectType.SelectedValue);

				// Both service calls block until they answer; the objects are filtered by type
				// again below and sorted by caption.
				SecurityTypeObjectCollection objects = Task.Run(() => SecurityTypeObjectCollectionServiceWrapper.GetSecurityTypeObjectCollection(securityType)).Result;
				accessCollection = Task.Run(() => UserGroupSecurityAccessCollectionServiceWrapper.GetFullUserSecurityAccessCollectionBySecurityType(level, userOrGroupID, securityType, false)).Result;

				dtRights = new DataTable();
				dtRights.Columns.Add(COL_OBJECT_ID, typeof(int));
				dtRights.Columns.Add(COL_CAPTION, typeof(string));
				foreach (string right in RightColumns)
				{
					dtRights.Columns.Add(right, typeof(bool));
				}
				foreach (SecurityTypeObject securityObject in objects.Where(o => o.SecurityTypeID == securityType).OrderBy(o => o.Caption))
				{
					// Each object's held rights are looked up in the access collection by type,
					// object, user or group id, and level.
					UserGroupSecurityAccess access = accessCollection[securityType, securityObject.ObjectID, userOrGroupID, (CommonEnumerators.GroupLevelType)level];
					dtRights.Rows.Add(securityObject.ObjectID, securityObject.Caption, access.HasAccessPremission(), access.HasAddPermission(),
						access.HasEditPermission(), access.HasDeletePermission(), access.HasPrintPermission());
				}
				// AcceptChanges marks the rows just added as unchanged, so the table starts from
				// the loaded state.
				dtRights.AcceptChanges();

				// BeginInit and EndInit bracket the rebinding and the column setup; the object id
				// column stays in the data for SaveRights but is hidden.
				grdSecurity.BeginInit();
				grdSecurity.DataSource = dtRights;
				grdSecurity.Columns[COL_OBJECT_ID].Visible = false;
				grdSecurity.Columns[COL_CAPTION].Title = "Item";
				grdSecurity.Columns[COL_CAPTION].ReadOnly = true;
				grdSecurity.Columns[COL_CAPTION].Width = 250;
				string[] titles = { "Activate", "Add", "Edit", "Delete", "Print" };
				for (int i = 0; i < RightColumns.Length; i++)
				{
					// Each right column gets one GridCheckBox as both viewer and editor, so each
					// right shows and edits as a tick box.
					Xceed.Grid.Editors.GridCheckBox gridCheckBox = new Xceed.Grid.Editors.GridCheckBox();
					grdSecurity.Columns[RightColumns[i]].Title = titles[i];
					grdSecurity.Columns[RightColumns[i]].Width = 70;
					grdSecurity.Columns[RightColumns[i]].CellViewer = gridCheckBox;
					grdSecurity.Columns[RightColumns[i]].CellEditor = gridCheckBox;
				}
				grdSecurity.EndInit();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, methodName, e);
			}
		}

		/// <summary>
		/// The rights ticked, as the user's (or group's) own; a right it held through its group
		/// stays so.
		/// </summary>
		private void SaveRights()
		{
			string methodName = "SaveRights";
			try
			{
				int level = Convert.ToInt32(cboSecurityType.SelectedValue);
				int userOrGroupID = Convert.ToInt32(cboUserGroupItem.SelectedValue);
				short securityType = Convert.ToInt16(cboSecurityObjectType.SelectedValue);
				// A ticked right that was not inherited is saved as the level's own permission:
				// enuGroup for a group, enuUser for a user.
				CommonEnumerators.Permission own = level == (int)CommonEnumerators.GroupLevelType.enuGroup ? CommonEnumerators.Permission.enuGroup : CommonEnumerators.Permission.enuUser;

				UserGroupSecurityAccessCollection changes = new UserGroupSecurityAccessCollection
				{
					UserID = userOrGroupID,
					Level = (CommonEnumerators.GroupLevelType)level,
					ModifiedBy = SdiParent.appObject.UserID
				};
				// Every row shown is sent, whether it changed or not.
				foreach (DataRow row in dtRights.Rows)
				{
					int objectID = Convert.ToInt32(row[COL_OBJECT_ID]);
					UserGroupSecurityAccess held = accessCollection[securityType, objectID, userOrGroupID, (CommonEnumerators.GroupLevelType)level];
					// For example, with Edit ticked and held.Edit loaded as enuGroup, it stays
					// enuGroup; ticked and loaded as enuUser or enuFalse, it becomes own;
					// unticked, it becomes enuFalse whatever it was before.
					Func<string, CommonEnumerators.Permission, CommonEnumerators.Permission> right = (column, before) =>
						!Convert.ToBoolean(row[column]) ? CommonEnumerators.Permission.enuFalse : before == CommonEnumerators.Permission.enuGroup ? before : own;
					changes.Add(new UserGroupSecurityAccess(securityType, objectID, userOrGroupID, (CommonEnumerators.GroupLevelType)level)
					{
						Caption = row[COL_CAPTION].ToString(),
						Access = right("access", held.Access),
						Add = right("add", held.Add),
						Edit = right("edit", held.Edit),
						Delete = right("delete", held.Delete),
						Print = right("print", held.Print),
						ModifiedBy = SdiParent.appObject.UserID
					});
				}
				// This blocks until the save is done; the message and the reload come only after
				// success, and the reload refreshes accessCollection so a second save compares
				// against the saved state.
				Task.Run(() => UserGroupSecurityAccessCollectionServiceWrapper.SaveUserGroupSecurityCollection(changes)).Wait();
				MessageBox.Show("Security saved. The changes apply from the next log-on.", "Security Saved");
				LoadRights();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, methodName, e);
			}
		}

		private void cboSecurityType_SelectedIndexChanged(object sender, EventArgs e)
		{
			string methodName = "cboSecurityType_SelectedIndexChanged";
			try
			{
				// Changes made from code are ignored; otherwise the user or group list is refilled
				// for the new level with the flag set, so its own SelectedIndexChanged does not
				// load rights for a passing selection, and the rights load once afterwards.
				if (!bIsLoading)
				{
					bIsLoading = true;
					FillUsersOrGroups();
					bIsLoading = false;
					LoadRights();
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				// The event handlers are the top of the call chain, so they show the error instead
				// of rethrowing it.
				Error.Show(ne);
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ex));
			}
			finally
			{
				// The flag is also reset here when filling or loading fails.
				bIsLoading = false;
			}
		}

		/// <summary>
		/// Both the user or group combo and the object type combo use this handler; either change
		/// reloads the grid, which LoadRights skips while the flag is set.
		/// </summary>
		private void cboSelection_SelectedIndexChanged(object sender, EventArgs e)
		{
			string methodName = "cboSelection_SelectedIndexChanged";
			try
			{
				LoadRights();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(ne);
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ex));
			}
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			string methodName = "btnSave_Click";
			try
			{
				SaveRights();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(ne);
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ex));
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			string methodName = "btnClose_Click";
			try
			{
				// Closes through the base's Close, passing the text of the form's Tag.
				Close(this.Tag.ToString());
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(ne);
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ex));
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout: it wires cboSecurityType to its own handler and the other two combos to
		/// cboSelection_SelectedIndexChanged, and puts the controls on the inherited pnlMain.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpSecurityItem = new Tortara.Framework.Controls.NGroupBox();
			this.cboSecurityObjectType = new Tortara.Framework.Controls.NStandardCombo();
			this.cboUserGroupItem = new Tortara.Framework.Controls.NStandardCombo();
			this.cboSecurityType = new Tortara.Framework.Controls.NStandardCombo();
			this.lblSecurityObjectType = new Tortara.Framework.Controls.NLabel();
			this.lblUserGroup = new Tortara.Framework.Controls.NLabel();
			this.lblSecurityType = new Tortara.Framework.Controls.NLabel();
			this.grpSecurityItems = new Tortara.Framework.Controls.NGroupBox();
			this.grdSecurity = new Tortara.Framework.Controls.NGrid();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.btnClose = new Tortara.Framework.Controls.NButton();
			this.btnSave = new Tortara.Framework.Controls.NButton();
			this.pnlMain.SuspendLayout();
			this.grpSecurityItem.SuspendLayout();
			this.grpSecurityItems.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdSecurity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.btnClose);
			this.pnlMain.Controls.Add(this.grpSecurityItems);
			this.pnlMain.Controls.Add(this.grpSecurityItem);
			this.pnlMain.Controls.Add(this.btnSave);
			// 
			// grpSecurityItem
			// 
			this.grpSecurityItem.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.grpSecurityItem.Controls.Add(this.cboSecurityObjectType);
			this.grpSecurityItem.Controls.Add(this.cboUserGroupItem);
			this.grpSecurityItem.Controls.Add(this.cboSecurityType);
			this.grpSecurityItem.Controls.Add(this.lblSecurityObjectType);
			this.grpSecurityItem.Controls.Add(this.lblUserGroup);
			this.grpSecurityItem.Controls.Add(this.lblSecurityType);
			this.grpSecurityItem.CanGrowHorizontally = false;
			this.grpSecurityItem.CanGrowVertically = false;
			this.grpSecurityItem.FixedHeight = 0D;
			this.grpSecurityItem.FixedWidth = 0D;
			this.grpSecurityItem.HeightFactor = 1D;
			this.grpSecurityItem.WidthFactor = 1D;
			this.grpSecurityItem.Location = new System.Drawing.Point(11, 15);
			this.grpSecurityItem.Name = "grpSecurityItem";
			this.grpSecurityItem.Size = new System.Drawing.Size(766, 58);
			this.grpSecurityItem.TabIndex = 0;
			this.grpSecurityItem.TabStop = false;
			this.grpSecurityItem.Text = "Please Select the Security Object Information:";
			// 
			// cboSecurityObjectType
			// 
			this.cboSecurityObjectType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSecurityObjectType.Location = new System.Drawing.Point(603, 23);
			this.cboSecurityObjectType.Name = "cboSecurityObjectType";
			this.cboSecurityObjectType.Size = new System.Drawing.Size(153, 21);
			this.cboSecurityObjectType.TabIndex = 5;
			this.cboSecurityObjectType.SelectedIndexChanged += new System.EventHandler(this.cboSelection_SelectedIndexChanged);
			// 
			// cboUserGroupItem
			// 
			this.cboUserGroupItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboUserGroupItem.Location = new System.Drawing.Point(320, 23);
			this.cboUserGroupItem.Name = "cboUserGroupItem";
			this.cboUserGroupItem.Size = new System.Drawing.Size(155, 21);
			this.cboUserGroupItem.TabIndex = 4;
			this.cboUserGroupItem.SelectedIndexChanged += new System.EventHandler(this.cboSelection_SelectedIndexChanged);
			// 
			// cboSecurityType
			// 
			this.cboSecurityType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSecurityType.Location = new System.Drawing.Point(103, 23);
			this.cboSecurityType.Name = "cboSecurityType";
			this.cboSecurityType.Size = new System.Drawing.Size(126, 21);
			this.cboSecurityType.TabIndex = 3;
			this.cboSecurityType.SelectedIndexChanged += new System.EventHandler(this.cboSecurityType_SelectedIndexChanged);
			// 
			// lblSecurityObjectType
			// 
			this.lblSecurityObjectType.AutoSize = true;
			this.lblSecurityObjectType.Location = new System.Drawing.Point(480, 26);
			this.lblSecurityObjectType.Name = "lblSecurityObjectType";
			this.lblSecurityObjectType.Size = new System.Drawing.Size(117, 13);
			this.lblSecurityObjectType.TabIndex = 2;
			this.lblSecurityObjectType.Text = "Security Object Type:";
			// 
			// lblUserGroup
			// 
			this.lblUserGroup.AutoSize = true;
			this.lblUserGroup.Location = new System.Drawing.Point(240, 26);
			this.lblUserGroup.Name = "lblUserGroup";
			this.lblUserGroup.Size = new System.Drawing.Size(79, 13);
			this.lblUserGroup.TabIndex = 1;
			this.lblUserGroup.Text = "User/Group:";
			// 
			// lblSecurityType
			// 
			this.lblSecurityType.AutoSize = true;
			this.lblSecurityType.Location = new System.Drawing.Point(14, 26);
			this.lblSecurityType.Name = "lblSecurityType";
			this.lblSecurityType.Size = new System.Drawing.Size(85, 13);
			this.lblSecurityType.TabIndex = 0;
			this.lblSecurityType.Text = "Security Type:";
			// 
			// grpSecurityItems
			// 
			this.grpSecurityItems.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.grpSecurityItems.Controls.Add(this.grdSecurity);
			this.grpSecurityItems.CanGrowHorizontally = false;
			this.grpSecurityItems.CanGrowVertically = false;
			this.grpSecurityItems.FixedHeight = 0D;
			this.grpSecurityItems.FixedWidth = 0D;
			this.grpSecurityItems.HeightFactor = 1D;
			this.grpSecurityItems.WidthFactor = 1D;
			this.grpSecurityItems.Location = new System.Drawing.Point(11, 80);
			this.grpSecurityItems.Name = "grpSecurityItems";
			this.grpSecurityItems.Size = new System.Drawing.Size(766, 373);
			this.grpSecurityItems.TabIndex = 1;
			this.grpSecurityItems.TabStop = false;
			this.grpSecurityItems.Text = "Select Security for each item below:";
			// 
			// grdSecurity
			// 
			this.grdSecurity.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.grdSecurity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.grdSecurity.DataRowTemplate = this.dataRowTemplate1;
			this.grdSecurity.FixedHeaderRows.Add(this.columnManagerRow1);
			this.grdSecurity.Location = new System.Drawing.Point(10, 22);
			this.grdSecurity.Name = "grdSecurity";
			this.grdSecurity.RowSelectorPane.Visible = false;
			this.grdSecurity.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.grdSecurity.Size = new System.Drawing.Size(745, 340);
			this.grdSecurity.TabIndex = 0;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
			this.btnClose.Location = new System.Drawing.Point(701, 460);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "&Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnSave
			// 
			this.btnSave.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
			this.btnSave.Location = new System.Drawing.Point(617, 460);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 3;
			this.btnSave.Text = "&Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// BaseSecurityForm
			// 
			this.Name = "BaseSecurityForm";
			this.pnlMain.ResumeLayout(false);
			this.grpSecurityItem.ResumeLayout(false);
			this.grpSecurityItems.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdSecurity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
