/*
 * Hosts an SdiChildDoc in a modal WinForms dialog, filling a docked container panel above an
 * optional strip of OK and Cancel buttons. Each Display overload either takes a ready document or
 * builds one by reflection from a full type name through CreatePopupDoc. Every path ends in a body
 * that sets the title, icon, control box and button visibility, parents the document, calls its
 * own Display, sizes the form with ResizePopupForm and blocks in ShowDialog. The size and button
 * settings are kept in fields because ResizePopupForm reads them from there. Disposing the form
 * disposes the document too.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common.Forms;

namespace Tortara.Framework.Forms
{
    /// <summary>
    /// Modal popup form that hosts a child document.
    /// </summary>
    public class PopupDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Parent passed to the most recent Display call, exposed through SdiParent. It is only
        /// stored and is not handed to ShowDialog.
        /// </summary>
        private SdiForm parentForm;    
        /// <summary>
        /// Set by Display before ResizePopupForm runs, which adds the button strip's height only
        /// when this is true.
        /// </summary>
        private bool _displayActionButtons;
        /// <summary>
        /// Document currently shown. The form owns it from Display onward and disposes it in
        /// Dispose, even when the caller created it and passed it in.
        /// </summary>
        private SdiChildDoc popupDoc;
        /// <summary>
        /// Requested outer size. Both must be positive to be used; otherwise the form is sized from
        /// the document. The shorter overloads pass 0 for both.
        /// </summary>
        private int _width, _height;
        /// <summary>
        /// Backing store for FormReturnValue. This class only stores it and never resets it between
        /// Display calls on one instance.
        /// </summary>
        private object _formReturnValue;

        /// <summary>
        /// Docked Fill, so the hosted document gets whatever space the button strip leaves.
        /// </summary>
        private NPanel pnlDocContainer;
        /// <summary>
        /// Docked Bottom at 42 pixels high. When buttons are off it is hidden rather than removed,
        /// so the container grows into its space.
        /// </summary>
        private NPanel pnlActionButtons;
        private NButton btnCancel;
        private NButton btnOK;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Class label recorded, together with the method name, in every TortaraException created
        /// or extended here.
        /// </summary>
        private string CLASS_NAME = "PopupDialog";

        #region constructor and destructor methods
        //constructor 
        public PopupDialog()
		{	
			// Builds the panels and buttons. It must run before any Display touches
			// pnlActionButtons or pnlDocContainer.
			InitializeComponent();
        }



        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }

                //dispose the data here
                if(popupDoc != null)
                {
                    // The document is released with the form, so a document passed to Display
                    // can't be reused once the dialog is disposed.
                    popupDoc.Dispose();
                }
               
            }
            base.Dispose( disposing );
        }
        #endregion

  
        #region public methods
        //us this one if you want to display the popup form with a specified doc
        //and with a specified width and height.
        public DialogResult Display(string typeName, string docTitle, SdiForm parent,
            int securityID, SdiChildDoc doc, bool displayActionButtons, int formWidth,
            int formHeight, params string[] arguments)
        {
            // Every overload follows one error pattern: an existing TortaraException gets this
            // frame pushed on its call stack and is rethrown, and any other exception, SQL or not,
            // is wrapped once, so callers only ever see TortaraException.
            string methodName = "Display()";

            try
            {
                // Forwards with the control box shown; that is the only difference from the
                // overload it calls.
                return Display(typeName,docTitle,parent,securityID,doc,displayActionButtons,
                    formWidth,formHeight,true,arguments);
                
            }
            catch (TortaraException x)
            {
                x.CallStack.Push(CLASS_NAME, methodName);
                throw x;
            }
            catch (SqlException y)
            {
                throw new TortaraException("", CLASS_NAME, methodName, y);
            }
            catch(Exception z)
            {
                throw new TortaraException("", CLASS_NAME, methodName, z);
            }
            finally
            {

                // Runs on every exit, whether ShowDialog returned or an exception passed through,
                // so the icon is set to the OEM icon either way.
                this.Icon = ClientSettings.OEMApplicationIcon;
            }
        }

        //us this one if you want to display the popup form with a specified doc, size,
        //and contorl box display flag
        public DialogResult Display(string typeName, string docTitle, SdiForm parent,
            int securityID, SdiChildDoc doc, bool displayActionButtons, int formWidth,
            int formHeight, bool displayControlBox, params string[] arguments)
        {
            string methodName = "Display()";

            try
            {
                // Title, size fields and control box are set before the document is displayed,
                // because ResizePopupForm reads the fields after the document's own Display.
                Text = docTitle;
                _width = formWidth;
                _height = formHeight;
                this.Icon = ClientSettings.OEMApplicationIcon;
                this.ControlBox = displayControlBox;

                _displayActionButtons = displayActionButtons;
                this.pnlActionButtons.Visible = this._displayActionButtons;

                popupDoc = doc;
                // The document is placed in the container before popupDoc.Display runs, so it
                // shows inside the dialog. A null doc fails here, and the NullReferenceException
                // is wrapped as a TortaraException.
                popupDoc.Parent = this.pnlDocContainer;
                parentForm = parent;

                // Assigned before popupDoc.Display, so the document already carries the ID when
                // that call runs.
                popupDoc.SecurityObjectID = securityID;
                popupDoc.Display(arguments);
                // Sizing comes after the document's Display, so it uses the Width and Height the
                // document has at that point. It also comes before ShowDialog, so the dialog opens
                // at that size.
                ResizePopupForm(popupDoc);
                // Blocks until the dialog closes and returns its result. The OK and Cancel buttons
                // carry DialogResult OK and Cancel.
                return ShowDialog();
            }
            catch (TortaraException x)
            {
                x.CallStack.Push(CLASS_NAME, methodName);
                throw x;
            }
            catch (SqlException y)
            {
                throw new TortaraException("", CLASS_NAME, methodName, y);
            }
            catch(Exception z)
            {
                throw new TortaraException("", CLASS_NAME, methodName, z);
            }
            finally
            {

                this.Icon = ClientSettings.OEMApplicationIcon;
            }
        }

        //us this one if you want to specify the doc type and the widht and height.
        public DialogResult Display(string typeName, string docTitle, SdiForm parent,
            int securityID, bool displayActionButtons, int formWidth, 
            int formHeight, params string[] arguments)
        {
            string methodName = "Display()";
            SdiChildDoc doc = null;

            try
            {
                // Builds the document by reflection and hands it to the ready-document overload,
                // which shows the control box.
                doc = CreatePopupDoc(typeName);
                return Display(typeName,docTitle,parent,securityID,doc,
                    displayActionButtons,formWidth,formHeight,arguments);

            }
            catch (TortaraException x)
            {
                x.CallStack.Push(CLASS_NAME, methodName);
                throw x;
            }
            catch (SqlException y)
            {
                throw new TortaraException("", CLASS_NAME, methodName, y);
            }
            catch(Exception z)
            {
                throw new TortaraException("", CLASS_NAME, methodName, z);
            }
            finally
            {

                this.Icon = ClientSettings.OEMApplicationIcon;
            }
        }

        //us this one if you want to specify the doc type, the widht and height and the display
        //of the control box.  
        public DialogResult Display(string typeName, string docTitle, SdiForm parent,
            int securityID, bool displayActionButtons, int formWidth,
            int formHeight,bool DisplayControlBox, params string[] arguments)
        {
            string methodName = "Display()";

            try
            {
                // The created document is stored in popupDoc at once, so disposing the form
                // releases it even if the inner Display fails.
                popupDoc = CreatePopupDoc(typeName);
                return Display(typeName,docTitle,parent,securityID,popupDoc,
                    displayActionButtons,formWidth,formHeight,DisplayControlBox,
                    arguments);

            }
            catch (TortaraException x)
            {
                x.CallStack.Push(CLASS_NAME, methodName);
                throw x;
            }
            catch (SqlException y)
            {
                throw new TortaraException("", CLASS_NAME, methodName, y);
            }
            catch(Exception z)
            {
                throw new TortaraException("", CLASS_NAME, methodName, z);
            }
            finally
            {

                this.Icon = ClientSettings.OEMApplicationIcon;
            }
        }

        //us this one if you want to display the popup form with a specified doc type
        public DialogResult Display(string typeName, string docTitle, SdiForm parent,
            int securityID, bool displayActionButtons, params string[] arguments)
        {
            string methodName = "Display()";

            try
            {
                // Passing 0 for width and height makes ResizePopupForm size the form from the
                // document.
                return Display(typeName,docTitle,parent,securityID,displayActionButtons,0,0,arguments);
            }
            catch (TortaraException x)
            {
                x.CallStack.Push(CLASS_NAME, methodName);
                throw x;
            }
            catch (SqlException y)
            {
                throw new TortaraException("", CLASS_NAME, methodName, y);
            }
            catch(Exception z)
            {
                throw new TortaraException("", CLASS_NAME, methodName, z);
            }
            finally
            {
                this.Icon = ClientSettings.OEMApplicationIcon;
            }
        }


        /// <summary>
        /// Takes object arguments instead of strings and repeats the shared body rather than
        /// delegating. ControlBox is not set here, so it keeps whatever value the form already has.
        /// </summary>
        public DialogResult Display(string typeName, string docTitle, SdiForm parent,
            int securityID, bool displayActionButtons, int formWidth,
            int formHeight, params object[] arguments)
        {
            string methodName = "Display()";

            try
            {
                Text = docTitle;
                _width = formWidth;
                _height = formHeight;
                this.Icon = ClientSettings.OEMApplicationIcon;

                _displayActionButtons = displayActionButtons;
                this.pnlActionButtons.Visible = this._displayActionButtons;

                popupDoc = CreatePopupDoc(typeName);
                popupDoc.Parent = this.pnlDocContainer;
                parentForm = parent;

                popupDoc.SecurityObjectID = securityID;
                // The object array is passed to the document's Display as given.
                popupDoc.Display(arguments);
                ResizePopupForm(popupDoc);
                return ShowDialog();
            }
            catch (TortaraException x)
            {
                x.CallStack.Push(CLASS_NAME, methodName);
                throw x;
            }
            catch (SqlException y)
            {
                throw new TortaraException("", CLASS_NAME, methodName, y);
            }
            catch(Exception z)
            {
                throw new TortaraException("", CLASS_NAME, methodName, z);
            }
            finally
            {
                this.Icon = ClientSettings.OEMApplicationIcon;
            }
        }


        /// <summary>
        /// Same body as the object-argument overload above, with ControlBox also set from the flag.
        /// </summary>
        public DialogResult Display(string typeName, string docTitle, SdiForm parent,
            int securityID, bool displayActionButtons, int formWidth,
            int formHeight, bool displayControlBox, params object[] arguments)
        {
            string methodName = "Display()";

            try
            {
                Text = docTitle;
                _width = formWidth;
                _height = formHeight;
                this.Icon = ClientSettings.OEMApplicationIcon;
                this.ControlBox = displayControlBox;

                _displayActionButtons = displayActionButtons;
                this.pnlActionButtons.Visible = this._displayActionButtons;

                popupDoc = CreatePopupDoc(typeName);
                popupDoc.Parent = this.pnlDocContainer;
                parentForm = parent;

                popupDoc.SecurityObjectID = securityID;
                popupDoc.Display(arguments);
                ResizePopupForm(popupDoc);
                return ShowDialog();
            }
            catch (TortaraException x)
            {
                x.CallStack.Push(CLASS_NAME, methodName);
                throw x;
            }
            catch (SqlException y)
            {
                throw new TortaraException("", CLASS_NAME, methodName, y);
            }
            catch(Exception z)
            {
                throw new TortaraException("", CLASS_NAME, methodName, z);
            }
            finally
            {
                this.Icon = ClientSettings.OEMApplicationIcon;
            }
        }
     

        //us this one if you want to display the popup form with a specified doc type
        public DialogResult Display(string typeName, string docTitle, SdiForm parent,
            int securityID, bool displayActionButtons, params object[] arguments)
        {
            string methodName = "Display()";

            try
            {
                // With an object array this resolves to the object-argument overload, with 0 for
                // width and height, so the form is sized from the document.
                return Display(typeName,docTitle,parent,securityID,displayActionButtons,0,0,arguments);
            }
            catch (TortaraException x)
            {
                x.CallStack.Push(CLASS_NAME, methodName);
                throw x;
            }
            catch (SqlException y)
            {
                throw new TortaraException("", CLASS_NAME, methodName, y);
            }
            catch (Exception z)
            {
                throw new TortaraException("", CLASS_NAME, methodName, z);
            }
            finally
            {
                this.Icon = ClientSettings.OEMApplicationIcon;
            }
        }
        #endregion


        #region private methods
        /// <summary>
        /// Returns a new instance of the named type, created through its parameterless constructor
        /// and cast to SdiChildDoc.
        /// </summary>
        private SdiChildDoc CreatePopupDoc(string typeName)
        {
            string methodName = "CreateDoc()";

            try
            {
                Assembly asm;

                // Everything before the last '.' is treated as the assembly name, so "A.B.C" loads
                // assembly "A.B". A name with no '.' makes LastIndex -1, Substring throws, and the
                // failure surfaces as a TortaraException.
                int LastIndex = typeName.LastIndexOf(".");
                string namespaceValue = typeName.Substring(0, LastIndex);

                // Types in this framework namespace, or any type this assembly holds, are resolved
                // from the executing assembly; any other namespace must match an assembly name
                // exactly for Assembly.Load to find it.
                if (namespaceValue == "Tortara.Framework.Forms" || Assembly.GetExecutingAssembly().GetType(typeName) != null)
                    asm = Assembly.GetExecutingAssembly();
                else
                    asm = Assembly.Load(namespaceValue);
                
                // An unknown type name makes GetType return null, and a type that isn't an
                // SdiChildDoc fails the cast. Both failures are wrapped as TortaraException below.
                return (SdiChildDoc)Activator.CreateInstance(asm.GetType(typeName));
            }
            catch (TortaraException x)
            {
                x.CallStack.Push(CLASS_NAME, methodName);
                throw x;
            }
            catch (Exception y)
            {
                throw new TortaraException("", CLASS_NAME, methodName, y);
            }
        }

        private void ResizePopupForm(SdiChildDoc childDoc)
        {
            string methodName = "ResizePopupForm()";
            // Fixed allowances for the window border and title bar, added to the document's size
            // when no explicit size was given.
            int borderWidth = 15, controlBoxHeight = 26;

            try
            {
                // Both values must be positive. A single positive value is ignored, and the size
                // then comes from the document.
                if (_width > 0 && _height > 0)
                {
                    Width = _width;
                    Height = _height;
                }
                else
                {
                    // Example: a 600 x 400 document gives a width of 615. With the designer's
                    // 42-pixel button strip shown, the height is 400 + 42 + 15 + 26 = 483; without
                    // it, 441.
                    this.Width = childDoc.Width + borderWidth;
                    if (_displayActionButtons)
                        this.Height = childDoc.Height + pnlActionButtons.Height + borderWidth + controlBoxHeight;
                    else
                        this.Height = childDoc.Height + borderWidth + controlBoxHeight;
                }
            }
            catch (TortaraException x)
            {
                x.CallStack.Push(CLASS_NAME, methodName);
                throw x;
            }
            catch (SqlException y)
            {
                throw new TortaraException("", CLASS_NAME, methodName, y);
            }
            catch (Exception z)
            {
                throw new TortaraException("", CLASS_NAME, methodName, z);
            }
        }
        #endregion

        #region properties
        /// <summary>
        /// Parent from the last Display call, or null before any call.
        /// </summary>
        public SdiForm SdiParent
        {
            get { return parentForm; }
        }
        /// <summary>
        /// Extra result slot alongside DialogResult. It holds whatever object is assigned,
        /// including null.
        /// </summary>
        public object FormReturnValue
        {
            get { return _formReturnValue; }
            set { _formReturnValue = value; }
        }
        #endregion

        #region component designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlActionButtons = new Tortara.Framework.Controls.NPanel();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.btnOK = new Tortara.Framework.Controls.NButton();
            this.pnlDocContainer = new Tortara.Framework.Controls.NPanel();
            this.pnlActionButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlActionButtons
            // 
            this.pnlActionButtons.BackColor = System.Drawing.Color.Transparent;
            this.pnlActionButtons.CanGrowHorizontally = false;
            this.pnlActionButtons.CanGrowVertically = false;
            this.pnlActionButtons.Controls.Add(this.btnCancel);
            this.pnlActionButtons.Controls.Add(this.btnOK);
            this.pnlActionButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlActionButtons.FixedHeight = 0;
            this.pnlActionButtons.FixedWidth = 0;
            this.pnlActionButtons.HeightFactor = 1;
            this.pnlActionButtons.Location = new System.Drawing.Point(0, 366);
            this.pnlActionButtons.Name = "pnlActionButtons";
            this.pnlActionButtons.Size = new System.Drawing.Size(691, 42);
            this.pnlActionButtons.TabIndex = 0;
            this.pnlActionButtons.WidthFactor = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(608, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.AssociatedLabel = null;
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(526, 9);
            this.btnOK.Name = "btnOK";
            this.btnOK.Required = false;
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = false;
            // 
            // pnlDocContainer
            // 
            this.pnlDocContainer.BackColor = System.Drawing.Color.Transparent;
            this.pnlDocContainer.CanGrowHorizontally = false;
            this.pnlDocContainer.CanGrowVertically = false;
            this.pnlDocContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDocContainer.FixedHeight = 0;
            this.pnlDocContainer.FixedWidth = 0;
            this.pnlDocContainer.HeightFactor = 1;
            this.pnlDocContainer.Location = new System.Drawing.Point(0, 0);
            this.pnlDocContainer.Name = "pnlDocContainer";
            this.pnlDocContainer.Size = new System.Drawing.Size(691, 366);
            this.pnlDocContainer.TabIndex = 1;
            this.pnlDocContainer.WidthFactor = 1;
            // 
            // PopupDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(691, 408);
            this.Controls.Add(this.pnlDocContainer);
            this.Controls.Add(this.pnlActionButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PopupDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "<Popup Title Here>";
            this.pnlActionButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
