/*
 * Fetches one patient's empty-bottle counts from a remote stored procedure, shows the outstanding,
 * last-visit and overdue totals in a modal dialog, and collects the number being returned today.
 * Display is the entry point. It records the owning form and patient, then calls InitForm, which
 * fetches the data and calls LoadInitialValues to fill the labels and prefill the entry box.
 * Display then reads the outstanding count those calls stored in fields, so the fetch has to
 * finish before that check. Each method except the OK handler adds its name to a
 * TortaraException's call stack and rethrows, or wraps any other exception in a TortaraException.
 */
using System;
using System.Windows.Forms;
using System.Threading.Tasks;
using Tortara.Framework.ExceptionManagement;
using Microsoft.Data.SqlClient;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Common;
using System.Data;

namespace Solsalio.Client
{
    /// <summary>
    /// Summary description for EmptyReturns.
    /// </summary>
    public class EmptyReturns : System.Windows.Forms.Form
    {

        /// <summary>
        /// Paired with each method's METHOD_NAME when tagging exceptions, so a failure can be
        /// traced to this class and method.
        /// </summary>
        private string CLASS_NAME = "EmptyReturns";

        #region Screen Components
        private Tortara.Framework.Controls.NLabel lblTotalTakeoutsLastVisit;
        private Tortara.Framework.Controls.NButton btnOK;
        private Tortara.Framework.Controls.NLabel nLabel2;
        private Tortara.Framework.Controls.NLabel nLabel3;
        private Tortara.Framework.Controls.NLabel nLabel4;
        private Tortara.Framework.Controls.NLabel lblTotalOverdue;
        private Tortara.Framework.Controls.NLabel nLabel6;
        private Tortara.Framework.Controls.NLabel lblTotalOutstanding;
        private Tortara.Framework.Controls.NNumericTextBox txtEmptiesReturning;
        #endregion

        #region Instance Variables
        private MainForm _mainForm;
        /// <summary>
        /// Starts as a DataSet with no tables and is replaced with InitForm's result.
        /// LoadInitialValues reads Tables[0], so it must not run before that replacement.
        /// </summary>
        private System.Data.DataSet dsEmptyReturns = new DataSet();
        private System.ComponentModel.IContainer components;

        #endregion

        #region Protected Variables
        /// <summary>
        /// Set by Display before InitForm runs and passed as the stored procedure's parameter.
        /// </summary>
        private int patientID = 0;
        /// <summary>
        /// The counts default to 0 and change only when a non-null column value is read. On a
        /// reused instance, a later empty result keeps the earlier values.
        /// </summary>
        private int iTotalOutstanding = 0;
        private int iTotalLastVisit = 0;
        private int iTotalOverDue = 0;
        #endregion

        /// <summary>
        /// Only builds the controls. No data is loaded until Display is called.
        /// </summary>
        public EmptyReturns()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Holds the form passed to Display, after the cast to MainForm.
        /// </summary>
        protected MainForm MainSDIForm
        {
            get
            {
                return _mainForm;
            }
            set
            {
                _mainForm = value;
            }
        }

        /// <summary>
        /// Loads the patient's counts, asks only if any are owed, and returns the entry box text
        /// for the caller to parse.
        /// </summary>
        public string Display( SdiForm SdiForm , int pPatientID)
        {
            string METHOD_NAME = "Display";

            try
            {
                // The form passed in must be a MainForm; any other type throws and is wrapped
                // below.
                this.MainSDIForm = ( MainForm ) SdiForm;

                patientID = pPatientID;

                InitForm();

                // The dialog appears only when bottles are owed. Otherwise the prefilled text is
                // returned unchanged.
                if (iTotalOutstanding > 0)
                {
                    // ShowDialog blocks until btnOK_Click closes the form, so the text read next
                    // holds the user's entry.
                    this.ShowDialog();
                }
                // The text is returned unparsed. The only checks in this class are the OK
                // handler's non-empty test and the box's settings in InitializeComponent: integer
                // type, 0 decimals, MinValue 0.
                return txtEmptiesReturning.Text;
            }
            catch (TortaraException exc)
            {
                // Adds this method to the exception's call stack and rethrows. Other exception
                // types are wrapped in a TortaraException instead.
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exc;
            }
            catch (SqlException SQLexc)
            {
                // SQL errors are wrapped with an empty message. The class and method names carry
                // the context.
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, SQLexc);
            }
            catch (Exception exc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exc);
            }
        }

        private void InitForm()
        {
            string METHOD_NAME = "InitForm()";

            try
            {
                // Shows a wait cursor for the length of the blocking fetch. The finally block puts
                // it back.
                this.Cursor = Cursors.WaitCursor;

                
                // Blocks the UI thread until the stored procedure returns. Failures from the task
                // arrive wrapped in an AggregateException, so they reach the general catch below
                // rather than the TortaraException one.
                dsEmptyReturns = Task.Run(() => { return RemoteDataAccessServiceWrapper.GetData("empties_outstanding_p", true, patientID); }).Result;

                // Runs only after the fetch has replaced dsEmptyReturns, since it reads from that
                // DataSet.
                LoadInitialValues();

                this.Cursor = Cursors.Default;

                return;
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exc;
            }
            catch (SqlException SQLexc)
            {

                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, SQLexc);
            }
            catch (Exception exc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exc);
            }
            finally
            {
                // Restores the cursor even when loading fails.
                this.Cursor = Cursors.Default;
            }
        }

        private void LoadInitialValues()
        {
            string METHOD_NAME = "LoadInitialValues()";

            try
            {
                // Only the first row is read. An empty result leaves every count at 0.
                if (dsEmptyReturns.Tables[0].Rows.Count > 0)
                {
                    // Both null and DBNull are skipped, so a NULL total leaves the count at its
                    // current value, 0 on first use. A column name missing from the result makes
                    // the indexer throw, and the general catch wraps that.
                    if (dsEmptyReturns.Tables[0].Rows[0]["total_outstanding"] != null && dsEmptyReturns.Tables[0].Rows[0]["total_outstanding"] != DBNull.Value)
                    {
                        // A value that isn't an integer throws here, and the general catch wraps
                        // it.
                        iTotalOutstanding = Convert.ToInt32(dsEmptyReturns.Tables[0].Rows[0]["total_outstanding"].ToString());
                    }

                    if (dsEmptyReturns.Tables[0].Rows[0]["total_last_visit"] != null && dsEmptyReturns.Tables[0].Rows[0]["total_last_visit"] != DBNull.Value)
                    {
                        // Same rule as total_outstanding: a NULL value leaves iTotalLastVisit
                        // unchanged. Both columns are read from the first row only.
                        iTotalLastVisit = Convert.ToInt32(dsEmptyReturns.Tables[0].Rows[0]["total_last_visit"].ToString());
                    }
                }

                // Labels are filled even when no row came back, so an empty result shows "0" in
                // each.
                lblTotalOutstanding.Text = iTotalOutstanding.ToString();
                lblTotalTakeoutsLastVisit.Text = iTotalLastVisit.ToString();

                
                // Overdue is what was owed before the last visit's takeouts, floored at zero. For
                // example, 7 outstanding and 3 given last visit gives 4 overdue, while 2
                // outstanding and 5 given last visit shows 0.
                if ( ( iTotalOutstanding - iTotalLastVisit ) >= 0 )
                {
                    lblTotalOverdue.Text = Convert.ToString(iTotalOutstanding - iTotalLastVisit);
                }
                else
                {
                    lblTotalOverdue.Text = "0";
                }
                // Prefills the entry with the full outstanding count. When nothing is owed, this
                // "0" is what Display returns without showing the dialog.
                txtEmptiesReturning.Text = iTotalOutstanding.ToString();
                
                return;
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exc;
            }
            catch (SqlException SQLexc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, SQLexc);
            }
            catch (Exception exc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exc);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnOK_Click";

            try
            {
                // Closing is refused while the box is empty, since the entry is required.
                if (txtEmptiesReturning.Text.Length == 0)
                {
                    // Returning here keeps the dialog open, so Display does not return until a
                    // value is present.
                    System.Windows.Forms.MessageBox.Show("Please enter the number of bottled returned.", "Missing Bottles Returned", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                


                // The form has no control box, so this button is the visible way to close it.
                this.Close();
            }
            catch (TortaraException exc)
            {
                // This is an event handler with no caller to catch errors, so they are shown here
                // rather than rethrown.
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(exc);
            }
            catch (SqlException SQLexc)
            {
                // Errors are shown to the user and the handler returns, so the dialog stays open
                // after a failure.
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, SQLexc));

            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exc));
            }
        }

        /// <summary>
        /// Releases the designer's component container, when it exists, before the base Form
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmptyReturns));
            this.lblTotalTakeoutsLastVisit = new Tortara.Framework.Controls.NLabel();
            this.btnOK = new Tortara.Framework.Controls.NButton();
            this.nLabel2 = new Tortara.Framework.Controls.NLabel();
            this.nLabel3 = new Tortara.Framework.Controls.NLabel();
            this.nLabel4 = new Tortara.Framework.Controls.NLabel();
            this.lblTotalOverdue = new Tortara.Framework.Controls.NLabel();
            this.nLabel6 = new Tortara.Framework.Controls.NLabel();
            this.lblTotalOutstanding = new Tortara.Framework.Controls.NLabel();
            this.txtEmptiesReturning = new Tortara.Framework.Controls.NNumericTextBox();
            this.SuspendLayout();
            // 
            // lblTotalTakeoutsLastVisit
            // 
            this.lblTotalTakeoutsLastVisit.AssociatedLabel = null;
            this.lblTotalTakeoutsLastVisit.AutoSize = true;
            this.lblTotalTakeoutsLastVisit.IsDataLabel = false;
            this.lblTotalTakeoutsLastVisit.Location = new System.Drawing.Point(279, 31);
            this.lblTotalTakeoutsLastVisit.Name = "lblTotalTakeoutsLastVisit";
            this.lblTotalTakeoutsLastVisit.Required = false;
            this.lblTotalTakeoutsLastVisit.Size = new System.Drawing.Size(0, 13);
            this.lblTotalTakeoutsLastVisit.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.AssociatedLabel = null;
            this.btnOK.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OK;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(249, 99);
            this.btnOK.Name = "btnOK";
            this.btnOK.Required = false;
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // nLabel2
            // 
            this.nLabel2.AssociatedLabel = null;
            this.nLabel2.AutoSize = true;
            this.nLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nLabel2.IsDataLabel = false;
            this.nLabel2.Location = new System.Drawing.Point(12, 9);
            this.nLabel2.Name = "nLabel2";
            this.nLabel2.Required = false;
            this.nLabel2.Size = new System.Drawing.Size(214, 13);
            this.nLabel2.TabIndex = 3;
            this.nLabel2.Text = "Total Empty Bottles still outstanding:";
            // 
            // nLabel3
            // 
            this.nLabel3.AssociatedLabel = null;
            this.nLabel3.AutoSize = true;
            this.nLabel3.IsDataLabel = false;
            this.nLabel3.Location = new System.Drawing.Point(28, 31);
            this.nLabel3.Name = "nLabel3";
            this.nLabel3.Required = false;
            this.nLabel3.Size = new System.Drawing.Size(139, 13);
            this.nLabel3.TabIndex = 4;
            this.nLabel3.Text = "Takeouts received last visit:";
            // 
            // nLabel4
            // 
            this.nLabel4.AssociatedLabel = null;
            this.nLabel4.AutoSize = true;
            this.nLabel4.IsDataLabel = false;
            this.nLabel4.Location = new System.Drawing.Point(28, 54);
            this.nLabel4.Name = "nLabel4";
            this.nLabel4.Required = false;
            this.nLabel4.Size = new System.Drawing.Size(193, 13);
            this.nLabel4.TabIndex = 5;
            this.nLabel4.Text = "Empty bottles overdue (from prior visits):";
            // 
            // lblTotalOverdue
            // 
            this.lblTotalOverdue.AssociatedLabel = null;
            this.lblTotalOverdue.AutoSize = true;
            this.lblTotalOverdue.IsDataLabel = false;
            this.lblTotalOverdue.Location = new System.Drawing.Point(279, 54);
            this.lblTotalOverdue.Name = "lblTotalOverdue";
            this.lblTotalOverdue.Required = false;
            this.lblTotalOverdue.Size = new System.Drawing.Size(0, 13);
            this.lblTotalOverdue.TabIndex = 6;
            // 
            // nLabel6
            // 
            this.nLabel6.AssociatedLabel = null;
            this.nLabel6.AutoSize = true;
            this.nLabel6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nLabel6.IsDataLabel = false;
            this.nLabel6.Location = new System.Drawing.Point(12, 77);
            this.nLabel6.Name = "nLabel6";
            this.nLabel6.Required = false;
            this.nLabel6.Size = new System.Drawing.Size(242, 13);
            this.nLabel6.TabIndex = 7;
            this.nLabel6.Text = "Total Empty Bottles being returned today:";
            // 
            // lblTotalOutstanding
            // 
            this.lblTotalOutstanding.AssociatedLabel = null;
            this.lblTotalOutstanding.AutoSize = true;
            this.lblTotalOutstanding.IsDataLabel = false;
            this.lblTotalOutstanding.Location = new System.Drawing.Point(279, 9);
            this.lblTotalOutstanding.Name = "lblTotalOutstanding";
            this.lblTotalOutstanding.Required = false;
            this.lblTotalOutstanding.Size = new System.Drawing.Size(0, 13);
            this.lblTotalOutstanding.TabIndex = 8;
            // 
            // txtEmptiesReturning
            // 
            this.txtEmptiesReturning.AllowNegative = false;
            this.txtEmptiesReturning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEmptiesReturning.AssociatedLabel = null;
            this.txtEmptiesReturning.ForceDecimals = false;
            this.txtEmptiesReturning.HiddenText = "";
            this.txtEmptiesReturning.IsDirty = false;
            this.txtEmptiesReturning.Location = new System.Drawing.Point(278, 74);
            this.txtEmptiesReturning.MaxValue = 2147483647D;
            this.txtEmptiesReturning.MinValue = 0D;
            this.txtEmptiesReturning.Name = "txtEmptiesReturning";
            this.txtEmptiesReturning.NumberOfDecimalDigits = 0;
            this.txtEmptiesReturning.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Integer;
            this.txtEmptiesReturning.Required = true;
            this.txtEmptiesReturning.ShowCutCopyPasteContextMenu = false;
            this.txtEmptiesReturning.Size = new System.Drawing.Size(46, 19);
            this.txtEmptiesReturning.TabIndex = 9;
            this.txtEmptiesReturning.UnderlineYOffset = 0;
            // 
            // EmptyReturns
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(336, 134);
            this.Controls.Add(this.txtEmptiesReturning);
            this.Controls.Add(this.lblTotalOutstanding);
            this.Controls.Add(this.nLabel6);
            this.Controls.Add(this.lblTotalOverdue);
            this.Controls.Add(this.nLabel4);
            this.Controls.Add(this.nLabel3);
            this.Controls.Add(this.nLabel2);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblTotalTakeoutsLastVisit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "EmptyReturns";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Empty Returns";
            this.ControlBox = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
