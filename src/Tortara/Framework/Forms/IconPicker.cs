/*
 * Shows a dialog of icons loaded from the embedded QueueWindowIcons resources, one IconSelection
 * control per icon in a scrolling flow panel, optionally followed by a blank entry. Every entry
 * shares one change handler, which clears all entries except the one that raised it. OK copies the
 * selected entry's image and resource name into SelectedImage and SelectedResourceName and returns
 * DialogResult.OK; Cancel returns DialogResult.Cancel. The constructor must build the designer
 * layout before filling the panel, and must set IncludeBlank before the panel is filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Controls;
using Tortara.Framework.Common;
using Tortara.Framework.Resource;

namespace Tortara.Framework.Forms
{
    public class IconPicker : Form
    {
        private const string CLASS_NAME = "IconPicker";
        private System.ComponentModel.IContainer components;
        private NButton btnOK;
        private NButton btnCancel;
        private System.Windows.Forms.FlowLayoutPanel pnlFlow;
        /// <summary>
        /// Stays null when OK is pressed with nothing selected, and is also null when the blank
        /// entry is chosen.
        /// </summary>
        public Image SelectedImage { get; set; }
        /// <summary>
        /// Starts null, and the blank entry sets it to an empty string, so after OK an empty string
        /// means blank was chosen and null means nothing was selected.
        /// </summary>
        public string SelectedResourceName { get; set; }
        /// <summary>
        /// Read once by InitForm; changing it afterwards does not add or remove the blank entry.
        /// </summary>
        public bool IncludeBlank { get; set; }

        /// <summary>
        /// InitializeComponent comes first because it creates pnlFlow, and IncludeBlank is assigned
        /// before InitForm because InitForm reads it.
        /// </summary>
        public IconPicker(bool includeBlank)
        {
            InitializeComponent();
            IncludeBlank = includeBlank;
            InitForm();
        }

        private void InitForm()
        {
            string methodName = "InitForm";
            try
            {
                // Each returned name is loaded as an image and becomes one entry, in the order the
                // list gives.
                List<string> icons = ResourceManagement.GetEmbeddedResources("QueueWindowIcons");

                foreach (string res in icons)
                {
                    Image img = ResourceManagement.GetEmbeddedImageResourceContent(res,"QueueWindowIcons");
                    IconSelection sel = new IconSelection();
                    sel.ImageSelection = img;
                    sel.ImageResourceName = res;
                    sel.Selected = false;
                    sel.IconSelectionChanged += new IconSelectionChangedHandler(iconSel_IconSelectionChanged);
                    pnlFlow.Controls.Add(sel);
                    
                }

                // Added last, with no image and an empty resource name.
                if (IncludeBlank)
                {
                    IconSelection sel = new IconSelection();
                    sel.ImageSelection = null;
                    sel.ImageResourceName = "";
                    sel.Selected = false;
                    sel.IconSelectionChanged += new IconSelectionChangedHandler(iconSel_IconSelectionChanged);
                    pnlFlow.Controls.Add(sel);
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, methodName);
                // Errors here are thrown rather than shown, so a failure while loading icons fails
                // the constructor.
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
            }
            catch (Exception err)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
            }
        }


        /// <summary>
        /// Entries are compared with the sender by reference. Every panel child is cast to
        /// IconSelection, so pnlFlow may hold only such controls.
        /// </summary>
        private void iconSel_IconSelectionChanged(object sender, IconSelectionSelectedEventArgs e)
        {
            string methodName = "iconSel_IconSelectionChanged";
            try
            {
                foreach (var ctrl in pnlFlow.Controls)
                {
                    if (ctrl != (IconSelection)sender)
                    {
                        ((IconSelection)ctrl).Selected = false;
                    }
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, methodName);
                // This and the other click handlers show errors in place rather than letting them
                // escape the event.
                Error.Show(err);
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string methodName = "btnOK_Click";
            try
            {
                // Takes the first selected entry. With nothing selected, the two properties keep
                // their previous values and the result is still OK.
                foreach (var ctrl in pnlFlow.Controls)
                {
                    if (((IconSelection)ctrl).Selected)
                    {
                        this.SelectedImage = ((IconSelection)ctrl).ImageSelection;
                        this.SelectedResourceName = ((IconSelection)ctrl).ImageResourceName;
                        break;
                    }
                }

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(err);
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            string methodName = "btnCancel_Click";
            try
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(err);
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fixed dialog layout: the panel scrolls when the icons exceed its 354 by 492 area, and
        /// both buttons are wired to their click handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new NButton();
            this.btnCancel = new NButton();
            this.pnlFlow = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.AssociatedLabel = null;
            this.btnOK.AssociatedMenuName = null;
            this.btnOK.ButtonFunction = default(NButton.ButtonType);
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(210, 510);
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
            this.btnCancel.ButtonFunction = default(NButton.ButtonType);
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(291, 510);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlFlow
            // 
            this.pnlFlow.AutoScroll = true;
            this.pnlFlow.Location = new System.Drawing.Point(12, 12);
            this.pnlFlow.Name = "pnlFlow";
            this.pnlFlow.Size = new System.Drawing.Size(354, 492);
            this.pnlFlow.TabIndex = 2;
            // 
            // IconPicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(378, 545);
            this.Controls.Add(this.pnlFlow);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = CLASS_NAME;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = CLASS_NAME;
            this.ResumeLayout(false);

        }

    }
}
