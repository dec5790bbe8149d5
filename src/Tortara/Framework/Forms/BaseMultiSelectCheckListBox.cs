/*
 * Fills a check list from a code table or a stored procedure, checks the items named in a
 * comma-delimited string, and on OK collects the checked rows into an id-to-description table.
 * Each constructor runs InitializeComponent, then InitForm stores the App object and label text
 * and calls RetrieveData, which binds the list and then applies the checks. Loading errors leave
 * the constructor wrapped in TortaraException, while errors in the OK handler are shown to the
 * user instead. The caller reads returnHash after the dialog closes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using Tortara.Framework.Cryptography;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Microsoft.Data.SqlClient;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Tortara.Framework.Forms
{
	/// <summary>
	/// Summary description for BaseMultiSelectCheckListBox.
	/// </summary>
	public class BaseMultiSelectCheckListBox : System.Windows.Forms.Form
	{
		#region Constants
			/// <summary>
			/// Pushed onto the call stack of every TortaraException that passes through this form,
			/// alongside the method name.
			/// </summary>
			private const string CLASS_NAME		= "BaseMultiSelectCheckListBox";
		#endregion

        #region Variables

        private System.ComponentModel.IContainer components;
		private Tortara.Framework.Controls.NButton btnOK;
		private Tortara.Framework.Controls.NButton btnCancel;
		private Tortara.Framework.Controls.NCheckedListBox nchklstMain;
		private Tortara.Framework.Controls.NLabel lblInstructions;

		/// <summary>
		/// Set by InitForm; RetrieveData uses its CodeTables for the code table path and its Server
		/// for the stored procedure path.
		/// </summary>
		private Tortara.Framework.Common.Forms.App appObject						= null;
		/// <summary>
		/// Maps each checked id to its description. Null until OK is clicked; Cancel leaves it
		/// unchanged.
		/// </summary>
		public Hashtable returnHash;

		#endregion

		#region Constructors
		public BaseMultiSelectCheckListBox(string LabelText, int CodeTableTypeID, string SelectedIndexesList, Tortara.Framework.Common.Forms.App AppObject)
		{
			// Must run before InitForm, which writes to lblInstructions and nchklstMain, both
			// created here.
			InitializeComponent();
		
			//Code Table Entry
			InitForm(LabelText, CodeTableTypeID, "", SelectedIndexesList, AppObject, null);
		}


		/// <summary>
		/// Passes zero as the type id, so only the stored procedure name selects the source; a null
		/// name throws in RetrieveData.
		/// </summary>
		public BaseMultiSelectCheckListBox(string LabelText, string storedProcName, string SelectedIndexesList, Tortara.Framework.Common.Forms.App AppObject)
		{
			// Same order as the code table constructor: the controls must exist before InitForm
			// fills them.
			InitializeComponent();
			
			//Stored Proc Entry
			InitForm(LabelText, 0, storedProcName, SelectedIndexesList, AppObject, null);
		}
		#endregion		

		#region Internal Methods
		private void InitForm(string LabelText, int CodeTableTypeID, string storedprocName, string SelectedIndexesList, Tortara.Framework.Common.Forms.App AppObject, params object[] retrieveParms)
		{
			string methodName		= "InitForm";

			// Errors are rethrown rather than shown, so a failed load makes the constructor throw
			// and no form is returned.
			try
			{
				//Initializing Form
				this.lblInstructions.Text = LabelText;
				this.appObject = AppObject;
				RetrieveData(CodeTableTypeID, storedprocName, SelectedIndexesList, null);
			}
			catch(TortaraException tortaraError)
			{
				tortaraError.CallStack.Push(CLASS_NAME, methodName);
				throw tortaraError;
			}
			catch(SqlException sqlError)
			{
				throw new TortaraException("", CLASS_NAME, methodName, sqlError);
			}
			catch(Exception error)
			{
				throw new TortaraException("", CLASS_NAME, methodName, error);
			}
		}


		private void RetrieveData(int CodeTableTypeID, string storedProcName, string SelectedIndexesList, params object[] retrieveParms)
		{
			string methodName		= "RetrieveData";

			try
			{
				// A null list becomes empty, matching the designer default, so the setter always
				// receives a string.
				if(SelectedIndexesList == null)
				{
					SelectedIndexesList = "";
				}

				// A stored procedure name takes precedence over a code table type id; with
				// neither, a message is shown and nothing is bound.
				if(CodeTableTypeID > 0 && storedProcName.Length == 0)
				{
					this.appObject.CodeTables.BindListControl(new DataView(), this.nchklstMain, CodeTableTypeID);
					// Checks are applied after binding, so they refer to the items just loaded.
					this.nchklstMain.SelectedIndicesList = SelectedIndexesList;
				}
				else if(storedProcName.Length > 0)
				{
					// The procedure's result must have id and description columns; btnOK_Click
					// reads rows by those same names.
					CommonMethods.FillBoundListControl(this.nchklstMain, this.appObject.Server, storedProcName, "description", "id");
					this.nchklstMain.SelectedIndicesList = SelectedIndexesList;
				}
				else
				{
					MessageBox.Show("You must define a valid retrieve type, either code table or stored proc.");
				}
			}
			catch(TortaraException tortaraError)
			{
				tortaraError.CallStack.Push(CLASS_NAME, methodName);
				throw tortaraError;
			}
			catch(SqlException sqlError)
			{
				throw new TortaraException("", CLASS_NAME, methodName, sqlError);
			}
			catch(Exception error)
			{
				throw new TortaraException("", CLASS_NAME, methodName, error);
			}
		}

		#endregion

		/// <summary>
		/// btnOK has DialogResult.OK, so the dialog closes with OK after this handler, even when an
		/// error has been shown.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			string methodName		= "btnOK_Click";
			
			try
			{
				returnHash = new Hashtable();
				// Each checked item is cast to DataRowView, which holds because both load paths
				// bind the list to data rows; a null id makes Convert.ToInt32 throw, and the error
				// is shown.
				for( int i=0 ; i < this.nchklstMain.CheckedItems.Count; i++)
				{
					DataRow dr						= ((DataRowView)this.nchklstMain.CheckedItems[i]).Row;
					int id							= Convert.ToInt32(dr["id"]);
					string description				= dr["description"].ToString();
					// A repeated id makes Add throw; the error is shown and returnHash keeps only
					// the rows added before it.
					this.returnHash.Add(id, description);
				}
			}
			catch(TortaraException tortaraError)
			{
				tortaraError.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(tortaraError);
			}
			catch(SqlException sqlError)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlError));
			}
			catch(Exception error)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, error));
			}
		}

		/// <summary>
		/// Nothing to do: the button's DialogResult.Cancel closes the dialog, and as the form's
		/// CancelButton it also answers Escape.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			
		}

		#region Windows Form Designer Code 
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// Managed components are disposed only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.btnOK = new Tortara.Framework.Controls.NButton();
			this.btnCancel = new Tortara.Framework.Controls.NButton();
			this.nchklstMain = new Tortara.Framework.Controls.NCheckedListBox();
			this.lblInstructions = new Tortara.Framework.Controls.NLabel();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.AssociatedLabel = null;
			this.btnOK.AssociatedMenuName = null;
			this.btnOK.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(116, 331);
			this.btnOK.Name = "btnOK";
			this.btnOK.Required = false;
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.AssociatedLabel = null;
			this.btnCancel.AssociatedMenuName = null;
			this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(197, 331);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Required = false;
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// nchklstMain
			// 
			this.nchklstMain.AssociatedLabel = null;
			this.nchklstMain.CheckOnClick = true;
			this.nchklstMain.Delimiter = ",";
			this.nchklstMain.FormattingEnabled = true;
			this.nchklstMain.HorizontalScrollbar = true;
			this.nchklstMain.IsDirty = false;
			this.nchklstMain.Location = new System.Drawing.Point(13, 34);
			this.nchklstMain.Name = "nchklstMain";
			this.nchklstMain.Required = false;
			this.nchklstMain.SelectedIndicesList = "";
			this.nchklstMain.Size = new System.Drawing.Size(259, 289);
			this.nchklstMain.TabIndex = 2;
			// 
			// lblInstructions
			// 
			this.lblInstructions.AssociatedLabel = null;
			this.lblInstructions.AutoSize = true;
			this.lblInstructions.IsDataLabel = false;
			this.lblInstructions.Location = new System.Drawing.Point(13, 15);
			this.lblInstructions.Name = "lblInstructions";
			this.lblInstructions.Required = false;
			this.lblInstructions.Size = new System.Drawing.Size(125, 13);
			this.lblInstructions.TabIndex = 3;
			this.lblInstructions.Text = "Please make a selection:";
			// 
			// BaseMultiSelectCheckListBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 358);
            this.Controls.Add(this.lblInstructions);
            this.Controls.Add(this.nchklstMain);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "BaseMultiSelectCheckListBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
			
	}
}
