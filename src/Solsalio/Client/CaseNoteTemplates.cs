/*
 * Sets up a grid-and-details edit form for case note templates on top of BaseNewEditForm. Display
 * hides the main panel and shows the form. It then calls InitForm, which builds seven ColumnInfo
 * entries that tie each result column to a bound detail control and a stored procedure parameter,
 * and finally calls RetrieveData and InitGrid. Select, save and delete go through the four
 * procedure names set in InitForm, with parameters drawn from those entries. Three overrides read
 * the current row's system flag: Edit disables the note type box, Delete stops before the base
 * handler, and position changes set Delete for users who are not system users. Display, InitForm
 * and cmPositionChanged rethrow errors as TortaraException, while the two button handlers show
 * them to the user instead.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using Tortara.Framework.Forms;
using Tortara.Framework.ExceptionManagement;
using Solsalio.Integration;
using Tortara.Framework.Common;
using Tortara.Framework.WebAPI.Core.Shared;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using App = Tortara.Framework.Common.Forms.App;

#pragma warning disable IDE1006

namespace Solsalio.Client
{
    /// <summary>
    /// Edit form for case note templates. Each grid column maps to a stored procedure parameter,
    /// and rows flagged as system templates are guarded against rename and delete.
    /// </summary>
    public class CaseNoteTemplates : BaseNewEditForm, ISolsalioForm
    {
        /// <summary>
        /// Values index columnInfo, so the order must stay aligned with the seven entries built in
        /// InitForm and gridColumnCount.
        /// </summary>
        private enum gridColumns
        {
            /// <summary>
            /// colID has value 0, so it fills the first columnInfo slot; the order of these values
            /// is not the order shown in the grid, which comes from columnDisplayIndex.
            /// </summary>
            colID,
            colDescription,
            colTemplate,
            colBillable,
            colSystem,
            colCounselorNote,
            colModifiedBy
        }

        /// <summary>
        /// Paired with each method's CURRENT_METHOD to label the frame pushed onto a
        /// TortaraException call stack or passed when wrapping another exception.
        /// </summary>
        private string CLASS_NAME = "CaseNoteTemplates";

        /// <summary>
        /// Detail controls created in InitializeComponent; InitForm binds the two text boxes and
        /// both check boxes through columnInfo, while the labels stay unbound.
        /// </summary>
        private NLabel lblTempType;
        private NSimpleTextBox txtTemplate;
        private NSimpleTextBox txtCaseNoteType;
        private NLabel lblTemplateText;
        private NCheckBox chkBillable;
        private NCheckBox chkCounselorNote;
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Captured once in InitForm from the application object; a change of user while the form
        /// is open is not seen.
        /// </summary>
        private bool _currentSystemUser;

        public CaseNoteTemplates()
        {
            // Only the detail controls are added to the inherited panels here; grid columns and
            // procedure names are set later, when Display calls InitForm.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// The main panel stays hidden while the grid is configured and filled, and the finally
        /// block shows it again even when setup throws, so the form is never left blank.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string CURRENT_METHOD = "Display()";

            try
            {
                //hide main panel while setting up
                this.pnlMain.Visible = false;

                //show the form
                this.Show();

                // Column setup must come before RetrieveData and InitGrid, since both read the
                // columnInfo array built here.
                InitForm();

                //retrieve data
                RetrieveData();

                // Runs last, after InitForm has filled columnInfo and RetrieveData has run.
                base.InitGrid();
            }
            catch (TortaraException ne)
            {
                // Framework exceptions get this frame pushed onto their call stack and are
                // rethrown; other exceptions are wrapped so callers see a single exception type.
                ne.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                // Rethrowing with throw ne resets the .NET stack trace, so the pushed CallStack
                // frames are what record the path through this form.
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqle)
            {
                // SqlException is wrapped the same way as any other exception; the message is
                // empty, so details travel only in the inner exception.
                throw new TortaraException("", CLASS_NAME, CURRENT_METHOD, sqle);
            }
            catch(Exception e)
            {
                throw new TortaraException("", CLASS_NAME, CURRENT_METHOD, e);
            }
            finally
            {
                this.pnlMain.Visible = true;
            }
        }

        protected override void InitForm()
        {
            string CURRENT_METHOD = "InitForm()";

            try
            {
                // The cast assumes the application object is an App; any other type throws and is
                // wrapped as a TortaraException.
                this._currentSystemUser = ((App)MainSDIForm.appObject).IsSystemUser;

                // Hides the grid's inherited group-by row, which this form does not use.
                this.groupByRow1.Visible = false;

                //base form class settings
                base.ShowPrintButton = false;

                //command objects
                base.commandObjects.cmdSelectProc = "case_note_templates_retrieve_p";
                // Insert and update share one procedure and one set of save indexes, so both send
                // the same parameter list.
                base.commandObjects.cmdInsertProc = "case_note_templates_save_p";
                base.commandObjects.cmdUpdateProc = "case_note_templates_save_p";
                base.commandObjects.cmdDeleteProc = "case_note_templates_delete_p";

                //grid setup
                base.gridColumnCount = 7;
                // Sized from gridColumnCount, which has to equal the number of gridColumns values
                // or the indexed assignments below go out of range.
                base.columnInfo = new ColumnInfo[gridColumnCount];

                // The id is the hidden primary key and is marked auto-increment, so users never
                // enter it; new rows get theirs through the InputOutput parameter.
                base.columnInfo[(int)gridColumns.colID].columnDBName = "id";
                base.columnInfo[(int)gridColumns.colID].columnPrimaryKey = true;
                base.columnInfo[(int)gridColumns.colID].columnLabel = "ID";
                base.columnInfo[(int)gridColumns.colID].columnVisible = false;
                base.columnInfo[(int)gridColumns.colID].bindableDBParameter = "@id";
                // InputOutput lets the save procedure return the new id for inserted rows, and
                // save and delete both pass it as parameter 1.
                base.columnInfo[(int)gridColumns.colID].parameterDirection = ParameterDirection.InputOutput;
                // Size 4 matches the four-byte width of SqlDbType.Int.
                base.columnInfo[(int)gridColumns.colID].parameterSize = 4;
                base.columnInfo[(int)gridColumns.colID].parameterType = SqlDbType.Int;
                base.columnInfo[(int)gridColumns.colID].columnSaveIndex = 1;
                base.columnInfo[(int)gridColumns.colID].columnDeleteIndex = 1;
                base.columnInfo[(int)gridColumns.colID].columnAutoIncrement = true;

                base.columnInfo[(int)gridColumns.colDescription].columnDBName = "description";
                // Display indexes run modified_by 0 (hidden), description 1, billable 2, counselor
                // note 3 and template 4, so the visible columns read Note Type, Billable,
                // Counselor Note, Template from left to right.
                base.columnInfo[(int)gridColumns.colDescription].columnDisplayIndex = 1;
                // Template and description parameter sizes, 7900 and 50, match the MaxLength set
                // on their text boxes, so typed text never exceeds what the procedure accepts.
                base.columnInfo[(int)gridColumns.colDescription].columnDisplayWidthPercent = 0;
                base.columnInfo[(int)gridColumns.colDescription].columnLabel = "Note Type";
                base.columnInfo[(int)gridColumns.colDescription].columnVisible = true;
                // Binding Text makes the note type box show and edit the description of the
                // current row.
                base.columnInfo[(int)gridColumns.colDescription].bindableControl = this.txtCaseNoteType;
                base.columnInfo[(int)gridColumns.colDescription].bindableProperty = "Text";
                base.columnInfo[(int)gridColumns.colDescription].bindableDBParameter = "@description";
                base.columnInfo[(int)gridColumns.colDescription].parameterDirection = ParameterDirection.Input;
                base.columnInfo[(int)gridColumns.colDescription].parameterSize = 50;
                base.columnInfo[(int)gridColumns.colDescription].parameterType = SqlDbType.VarChar;
                // Save indexes run id 1, description 2, template 3, billable 4, counselor_note 5
                // and modified_by 6, with none repeated or skipped; a new saved column needs the
                // next free index.
                base.columnInfo[(int)gridColumns.colDescription].columnSaveIndex = 2;

                base.columnInfo[(int)gridColumns.colTemplate].columnDBName = "template";
                base.columnInfo[(int)gridColumns.colTemplate].columnDisplayIndex = 4;
                // Template is the only column given a fixed pixel width, 487.
                base.columnInfo[(int)gridColumns.colTemplate].columnDisplayWidth = 487;
                base.columnInfo[(int)gridColumns.colTemplate].columnLabel = "Template";
                base.columnInfo[(int)gridColumns.colTemplate].columnVisible = true;
                base.columnInfo[(int)gridColumns.colTemplate].bindableControl = this.txtTemplate;
                base.columnInfo[(int)gridColumns.colTemplate].bindableProperty = "Text";
                base.columnInfo[(int)gridColumns.colTemplate].bindableDBParameter = "@template";
                base.columnInfo[(int)gridColumns.colTemplate].parameterDirection = ParameterDirection.Input;
                base.columnInfo[(int)gridColumns.colTemplate].parameterSize = 7900;
                base.columnInfo[(int)gridColumns.colTemplate].parameterType = SqlDbType.VarChar;
                base.columnInfo[(int)gridColumns.colTemplate].columnSaveIndex = 3;
                
                base.columnInfo[(int)gridColumns.colBillable].columnDBName = "billable";
                base.columnInfo[(int)gridColumns.colBillable].columnDisplayIndex = 2;
                base.columnInfo[(int)gridColumns.colBillable].columnLabel = "Billable";
                base.columnInfo[(int)gridColumns.colBillable].columnVisible = true;
                base.columnInfo[(int)gridColumns.colBillable].bindableControl = this.chkBillable;
                // Check box columns bind Checked rather than Text and send a Bit parameter of size
                // 1.
                base.columnInfo[(int)gridColumns.colBillable].bindableProperty = "Checked";
                base.columnInfo[(int)gridColumns.colBillable].bindableDBParameter = "@billable";
                base.columnInfo[(int)gridColumns.colBillable].parameterDirection = ParameterDirection.Input;
                base.columnInfo[(int)gridColumns.colBillable].parameterSize = 1;
                // Every column that carries a columnDefaultValue (billable, system,
                // counselor_note, modified_by) also sets columnSpecialType to 1.
                base.columnInfo[(int)gridColumns.colBillable].columnSpecialType = 1;
                base.columnInfo[(int)gridColumns.colBillable].parameterType = SqlDbType.Bit;
                // Defaults are held as strings, so the bit columns use the text "false".
                base.columnInfo[(int)gridColumns.colBillable].columnDefaultValue = "false";
                base.columnInfo[(int)gridColumns.colBillable].columnSaveIndex = 4;
                base.columnInfo[(int)gridColumns.colBillable].columnDisplayWidthPercent = 0;

                // The system flag is read from the result set but has no bound parameter or save
                // index, so this form never writes it.
                base.columnInfo[(int)gridColumns.colSystem].columnDBName = "system";
                // Hidden and unbound, so the flag is only visible to code that reads the row, as
                // the Edit, Delete and position handlers do.
                base.columnInfo[(int)gridColumns.colSystem].columnVisible = false;
                base.columnInfo[(int)gridColumns.colSystem].columnSpecialType = 1;
                base.columnInfo[(int)gridColumns.colSystem].parameterType = SqlDbType.Bit;
                base.columnInfo[(int)gridColumns.colSystem].columnDefaultValue = "false";

                base.columnInfo[(int)gridColumns.colCounselorNote].columnDBName = "counselor_note";
                base.columnInfo[(int)gridColumns.colCounselorNote].columnDisplayIndex = 3;
                base.columnInfo[(int)gridColumns.colCounselorNote].columnLabel = "Counselor Note";
                base.columnInfo[(int)gridColumns.colCounselorNote].columnVisible = true;
                base.columnInfo[(int)gridColumns.colCounselorNote].bindableControl = this.chkCounselorNote;
                base.columnInfo[(int)gridColumns.colCounselorNote].bindableProperty = "Checked";
                base.columnInfo[(int)gridColumns.colCounselorNote].bindableDBParameter = "@counselor_note";
                base.columnInfo[(int)gridColumns.colCounselorNote].parameterDirection = ParameterDirection.Input;
                base.columnInfo[(int)gridColumns.colCounselorNote].parameterSize = 1;
                base.columnInfo[(int)gridColumns.colCounselorNote].columnSpecialType = 1;
                base.columnInfo[(int)gridColumns.colCounselorNote].parameterType = SqlDbType.Bit;
                base.columnInfo[(int)gridColumns.colCounselorNote].columnDefaultValue = "false";
                base.columnInfo[(int)gridColumns.colCounselorNote].columnSaveIndex = 5;
                base.columnInfo[(int)gridColumns.colCounselorNote].columnDisplayWidthPercent = 0;

                base.columnInfo[(int)gridColumns.colModifiedBy].columnDBName = "modified_by";
                // Hidden with no bound control, so users never see or change it; the default set
                // below is its only source of value.
                base.columnInfo[(int)gridColumns.colModifiedBy].columnPrimaryKey = false;
                base.columnInfo[(int)gridColumns.colModifiedBy].columnDisplayIndex = 0;
                base.columnInfo[(int)gridColumns.colModifiedBy].columnDisplayWidth = 0;
                base.columnInfo[(int)gridColumns.colModifiedBy].columnDisplayWidthPercent = 0;
                base.columnInfo[(int)gridColumns.colModifiedBy].columnLabel = "modified_by";
                base.columnInfo[(int)gridColumns.colModifiedBy].columnVisible = false;
                base.columnInfo[(int)gridColumns.colModifiedBy].bindableControl = null;
                base.columnInfo[(int)gridColumns.colModifiedBy].bindableProperty = "";
                base.columnInfo[(int)gridColumns.colModifiedBy].bindableDBParameter = "@modified_by";
                base.columnInfo[(int)gridColumns.colModifiedBy].parameterDirection = ParameterDirection.Input;
                base.columnInfo[(int)gridColumns.colModifiedBy].parameterSize = 10;
                base.columnInfo[(int)gridColumns.colModifiedBy].parameterType = SqlDbType.Int;
                base.columnInfo[(int)gridColumns.colModifiedBy].columnSpecialType = 1;
                // Every save and delete sends the signed-in user id as @modified_by, taken from
                // the default value at setup time.
                base.columnInfo[(int)gridColumns.colModifiedBy].columnDefaultValue = ((App)MainSDIForm.appObject).UserID.ToString();
                // modified_by is the last save parameter, after every edited field.
                base.columnInfo[(int)gridColumns.colModifiedBy].columnSaveIndex = 6;
                // Delete sends only id (index 1) and modified_by (index 2).
                base.columnInfo[(int)gridColumns.colModifiedBy].columnDeleteIndex = 2;

                // base.InitForm runs after columnInfo and the procedure names are complete, so
                // everything it reads is already set.
                base.InitForm();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                // As in Display, the frame is pushed before rethrowing, so a failure here shows
                // both InitForm and Display on the call stack.
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, CURRENT_METHOD, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, CURRENT_METHOD, e);
            }
        }

        /// <summary>
        /// The base handler runs first to enter edit mode; after that, system templates get their
        /// note type box disabled so the name cannot change while the other fields remain editable.
        /// </summary>
        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            string CURRENT_METHOD = "btnEdit_Click";

            try
            {
                // If the base handler throws, the system check below is skipped and the error is
                // shown by the catch blocks.
                base.btnEdit_Click(sender, e);

                // The direct bool cast throws if the column is DBNull; that error is caught and
                // shown rather than rethrown.
                if ((bool)base.currentDataRow["system"] == true)
                {
                    // Only the note type box is disabled; the template text and both check boxes
                    // stay editable for system rows.
                    this.txtCaseNoteType.Enabled = false;
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                // Unlike Display and InitForm, the click handlers show the error to the user and
                // return, leaving the form open.
                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqle)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CURRENT_METHOD, sqle));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CURRENT_METHOD, ex));
            }
        }

        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            // Same error pattern as btnEdit_Click: every failure, including a DBNull cast on the
            // system column, is shown to the user rather than thrown.
            string CURRENT_METHOD = "btnDelete_Click";

            try
            {
                // The check is made before the base handler, so a system template is never passed
                // on to the delete procedure from here, whatever the current user.
                if ((bool)base.currentDataRow["system"] == true)
                {
                    // After the message, return skips the base delete, so nothing is removed and
                    // no procedure runs.
                    System.Windows.Forms.MessageBox.Show("Case note templates can only be deleted by users with administrative security access. ", "Invalid Security Access");
                    return;
                }
                // Only rows whose system value is false get here; the base handler then performs
                // the delete with id and modified_by.
                base.btnDelete_Click(sender, e);
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqle)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CURRENT_METHOD, sqle));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CURRENT_METHOD, ex));
            }
        }

        /// <summary>
        /// After every change of position outside grid mode, non-system users have Delete disabled
        /// on system templates and enabled on others. For system users the state set by the base
        /// class is left unchanged.
        /// </summary>
        public override void cmPositionChanged()
        {
            string CURRENT_METHOD = "cmPositionChanged";

            try
            {
                // The base runs first so that this override adjusts Delete only after the base has
                // set the button states for the new position.
                base.cmPositionChanged();

                // Example: a non-system user moving from an ordinary row to a system row, outside
                // noneMode, sees Delete change from enabled to disabled; in noneMode, whatever the
                // base set stays in place.
                if (currentMode != BaseEditForm.modes.noneMode && this._currentSystemUser == false)
                {
                    // Convert.ToBoolean reads DBNull as false, so a row with no system value stays
                    // deletable here.
                    if(Convert.ToBoolean(currentRowView["system"]) == true)
                    {
                        btnDelete.Enabled = false;
                    }
                    else
                    {
                        // Delete is enabled again explicitly, so a button disabled on a system row
                        // does not stay disabled after moving to an ordinary one.
                        btnDelete.Enabled = true;
                    }
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                // Unlike the click handlers, errors here go up to whoever moved the position
                // rather than being shown.
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, CURRENT_METHOD, sqle);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CURRENT_METHOD, ex);
            }
        }

      #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTempType = new Tortara.Framework.Controls.NLabel();
            this.txtTemplate = new Tortara.Framework.Controls.NSimpleTextBox();
            this.txtCaseNoteType = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblTemplateText = new Tortara.Framework.Controls.NLabel();
            this.chkBillable = new Tortara.Framework.Controls.NCheckBox();
            this.chkCounselorNote = new Tortara.Framework.Controls.NCheckBox();
            this.pnlEnterCancel.SuspendLayout();
            this.pnlNewEditDelete.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            this.pnlDetails.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlNewEditDelete
            // 
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 162);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Size = new System.Drawing.Size(768, 154);
            // 
            // btnCancel
            // 
            this.btnCancel.TabIndex = 5;
            // 
            // btnSave
            // 
            this.btnSave.TabIndex = 4;
            // 
            // grdDetails
            // 
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.Size = new System.Drawing.Size(768, 130);
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.chkCounselorNote);
            this.pnlDetails.Controls.Add(this.chkBillable);
            this.pnlDetails.Controls.Add(this.lblTemplateText);
            this.pnlDetails.Controls.Add(this.txtCaseNoteType);
            this.pnlDetails.Controls.Add(this.txtTemplate);
            this.pnlDetails.Controls.Add(this.lblTempType);
            this.pnlDetails.Location = new System.Drawing.Point(8, 202);
            this.pnlDetails.Size = new System.Drawing.Size(768, 248);
            // 
            // lblTempType
            // 
            this.lblTempType.AssociatedLabel = null;
            this.lblTempType.Location = new System.Drawing.Point(8, 8);
            this.lblTempType.Name = "lblTempType";
            this.lblTempType.Required = false;
            this.lblTempType.Size = new System.Drawing.Size(64, 16);
            this.lblTempType.TabIndex = 0;
            this.lblTempType.Text = "Note Type:";
            // 
            // txtTemplate
            // 
            this.txtTemplate.AcceptsReturn = true;
            this.txtTemplate.Anchor = ((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtTemplate.AssociatedLabel = null;
            this.txtTemplate.HiddenText = "";
            this.txtTemplate.IsDirty = false;
            this.txtTemplate.Location = new System.Drawing.Point(8, 46);
            this.txtTemplate.MaxLength = 7900;
            this.txtTemplate.Multiline = true;
            this.txtTemplate.Name = "txtTemplate";
            this.txtTemplate.Required = false;
            this.txtTemplate.ShowCutCopyPasteContextMenu = false;
            this.txtTemplate.Size = new System.Drawing.Size(750, 196);
            this.txtTemplate.TabIndex = 3;
            this.txtTemplate.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
            this.txtTemplate.UnderlineYOffset = 0;
            // 
            // txtCaseNoteType
            // 
            this.txtCaseNoteType.Anchor = ((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtCaseNoteType.AssociatedLabel = this.lblTempType;
            this.txtCaseNoteType.HiddenText = "";
            this.txtCaseNoteType.IsDirty = false;
            this.txtCaseNoteType.Location = new System.Drawing.Point(67, 5);
            this.txtCaseNoteType.MaxLength = 50;
            this.txtCaseNoteType.Name = "txtCaseNoteType";
            this.txtCaseNoteType.Required = true;
            this.txtCaseNoteType.ShowCutCopyPasteContextMenu = false;
            this.txtCaseNoteType.Size = new System.Drawing.Size(198, 19);
            this.txtCaseNoteType.TabIndex = 1;
            this.txtCaseNoteType.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
            this.txtCaseNoteType.UnderlineYOffset = 0;
            // 
            // lblTemplateText
            // 
            this.lblTemplateText.AssociatedLabel = null;
            this.lblTemplateText.AutoSize = true;
            this.lblTemplateText.Location = new System.Drawing.Point(8, 30);
            this.lblTemplateText.Name = "lblTemplateText";
            this.lblTemplateText.Required = false;
            this.lblTemplateText.Size = new System.Drawing.Size(54, 13);
            this.lblTemplateText.TabIndex = 4;
            this.lblTemplateText.Text = "Template:";
            // 
            // chkBillable
            // 
            this.chkBillable.AssociatedLabel = null;
            this.chkBillable.AutoSize = true;
            this.chkBillable.IsDirty = false;
            this.chkBillable.Location = new System.Drawing.Point(333, 8);
            this.chkBillable.Name = "chkBillable";
            this.chkBillable.Required = false;
            this.chkBillable.Size = new System.Drawing.Size(59, 17);
            this.chkBillable.TabIndex = 2;
            this.chkBillable.Text = "Billable";
            // 
            // chkCounselorNote
            // 
            this.chkCounselorNote.AssociatedLabel = null;
            this.chkCounselorNote.AutoSize = true;
            this.chkCounselorNote.IsDirty = false;
            this.chkCounselorNote.Location = new System.Drawing.Point(481, 8);
            this.chkCounselorNote.Name = "chkCounselorNote";
            this.chkCounselorNote.Required = false;
            this.chkCounselorNote.Size = new System.Drawing.Size(99, 17);
            this.chkCounselorNote.TabIndex = 5;
            this.chkCounselorNote.Text = "Counselor Note";
            this.chkCounselorNote.UseVisualStyleBackColor = true;
            // 
            // CaseNoteTemplates
            // 
            this.Name = "CaseNoteTemplates";
            this.pnlEnterCancel.ResumeLayout(false);
            this.pnlNewEditDelete.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #pragma warning restore IDE1006
    }
}
