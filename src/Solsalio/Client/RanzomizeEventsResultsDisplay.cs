/*
 * Shows a fixed-size dialog that turns a list of randomize-event results into a two-level tree.
 * Each result becomes a top node labelled with its display ID. Its children are either one
 * highlighted description node or one node per event date. The constructor builds the controls
 * before filling the tree, so the tree view exists when MapResults adds nodes. Errors while
 * filling are rethrown as TortaraException with this class and method recorded, while the Close
 * handler reports its errors through Error.Show instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;

namespace Solsalio.Client
{
	public class RanzomizeEventsResultsDisplay :  Form
	{
        #region Member Variables

		/// <summary>
		/// Used both as the class name pushed onto exception call stacks and as the form's Name in
		/// InitializeComponent.
		/// </summary>
		private const string CLASS_NAME = "RanzomizeEventsResultsDisplay";
        private Xceed.Grid.DetailGrid detailGrid;
        private System.ComponentModel.IContainer components;
        private NButton btnClose;
        private NTreeView nTreeView1;

        #endregion //Member Variables

        #region Constructors

        /// <summary>
        /// A null list makes the foreach in MapResults throw, which surfaces as a TortaraException
        /// from this constructor; an empty list leaves the tree empty.
        /// </summary>
        public RanzomizeEventsResultsDisplay(List<RandomizeEventResults> results)
        {
            InitializeComponent();

            this.MapResults(results);

        }

        #endregion  // Constructors

        #region Private Functions

        private void MapResults(List<RandomizeEventResults> results)
        {
            string METHOD_NAME = "MapResults";
            try
            {
                // Top-level nodes appear in the same order as the list, and results with equal
                // DisplayID values still get separate nodes.
                foreach (RandomizeEventResults result in results)
                {
                    TreeNode parent = new TreeNode();

                    parent.Text = result.DisplayID;
                    
                    // A non-empty description replaces the dates entirely, so RandomEventDates is
                    // not read for that patient. Otherwise RandomEventDates must be non-null, or
                    // the foreach throws and the error surfaces as a TortaraException.
                    if (result.DisplayDescription != null && result.DisplayDescription.Length > 0)
                    {
                        TreeNode childNode = new TreeNode(result.DisplayDescription);
                        // The colour sets the description apart from ordinary date children.
                        childNode.ForeColor = System.Drawing.Color.Firebrick;

                        parent.Nodes.Add(childNode);
                    }
                    else
                    {

                        foreach (DateTime eventDate in result.RandomEventDates)
                        {
                            // Dates keep the list's order and use the current culture's short date
                            // format; a repeated date shows up twice.
                            TreeNode childNode = new TreeNode(eventDate.ToShortDateString());
                            parent.Nodes.Add(childNode);
                        }
                    }
                    nTreeView1.Nodes.Add(parent);
                }

                // Runs once after every node is added, so all children are visible without the
                // user opening each patient.
                nTreeView1.ExpandAll();

            }
            catch (TortaraException callStackException)
            {
                // A TortaraException already carries a call stack, so this method is added to it
                // rather than wrapping it again.
                callStackException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw callStackException;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                // Wrapped with an empty message, the same as the general case below.
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (System.Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }


        }

        #endregion  // Private Functions

		#region Event Handlers

		/// <summary>
		/// Errors are shown here rather than rethrown, because no caller's code sits above an event
		/// handler to catch them.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnClose_Click";
			try
			{
				this.Close();
			}
			catch(TortaraException callStackException)
			{
				callStackException.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(callStackException);
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlException)
			{
				TortaraException tortaraException  = new TortaraException("",CLASS_NAME,METHOD_NAME,sqlException);
                Error.Show(tortaraException);
			}
			catch(System.Exception exception)
			{
				TortaraException tortaraException  = new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
                Error.Show(tortaraException);
			}
		}
        #endregion  // Event Handlers

        #region Methods

        private void column1_SortDirectionChanged(object sender, System.EventArgs e)
        {

        }
        #endregion  // Methods

        #region  Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // With disposing false, only the base class cleans up and the components container is
            // not touched.
            if (disposing)
            {
                if(components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Layout numbers fit together: the tree spans x 12 to 550 in a 562-wide client area,
		/// leaving a 12-pixel margin, and the button at x 475 with width 75 ends at 550, in line
		/// with the tree's right edge.
		/// </summary>
		private void InitializeComponent()
		{
            this.btnClose = new NButton();
            this.nTreeView1 = new NTreeView();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.AssociatedLabel = ((System.Windows.Forms.Label)(null));
            this.btnClose.AssociatedMenuName = ((string)(null));
            this.btnClose.ButtonFunction = NButton.ButtonType.Cancel;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(475, 400);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // nTreeView1
            // 
            this.nTreeView1.BorderStyle = BorderStyle.FixedSingle;
            this.nTreeView1.Location = new System.Drawing.Point(12, 12);
            this.nTreeView1.Name = "nTreeView1";
            this.nTreeView1.Size = new System.Drawing.Size(538, 382);
            this.nTreeView1.TabIndex = 1;
            // 
            // RanzomizeEventsResultsDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 431);
            this.Controls.Add(this.nTreeView1);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = CLASS_NAME;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Results";
            this.ResumeLayout(false);

		}
		#endregion
	}
    /// <summary>
    /// PatientID is not read anywhere in this dialog; only DisplayID, DisplayDescription and
    /// RandomEventDates affect the tree.
    /// </summary>
    public class RandomizeEventResults
    {
        #region Properties

        public int PatientID { get; set; }
        public string DisplayID { get; set; }  /// Displayed at the top level
        public List<DateTime> RandomEventDates { get; set; } /// DIsplayed at the child level
        public string DisplayDescription { get; set; }  /// an alternative description that used instead of the random event dates

        #endregion

    }
}
