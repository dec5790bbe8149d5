/*
 * Provides a base text box for the framework's forms. It fixes single-line height and horizontal
 * anchoring, selects all text on focus, and keeps a required flag, dirty flag, hidden text, label
 * link and PDF mapping name for other code to read. The constructor's Left|Right anchor is what
 * makes the SetBoundsCore override pin the box's top during layout. OnTextChanged hands the change
 * to the base class first, then refocuses the box whenever its text becomes empty.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Keyoti.RapidSpell;
using System.Drawing;


namespace Tortara.Framework.Controls {
#region GlobalTextBoxNET...

    #region TextBoxBase
    /// <summary>
    /// Exceptions in the constructor, focus handler and text-change handler are shown to the user
    /// in a message box instead of being thrown.
    /// </summary>
    public class TextBoxBase : AYTTextBox, ITortaraControlBase
    {
        #region Declarations
        private bool required = false;
        /// <summary>
        /// Backs IsDirty. Nothing in this class changes it after construction, so it stays false
        /// until outside code sets it.
        /// </summary>
        private bool _bDirty = false;
        private Label associatedLabel;
        /// <summary>
        /// The error provider is protected so subclasses can use it. No code here sets an error on
        /// it.
        /// </summary>
        protected ErrorProvider errorProvider;



        /// <summary>
        /// Holds a value kept apart from Text. It starts as an empty string, so HiddenText is never
        /// null unless something assigns null.
        /// </summary>
        private string hiddenText = "";

        #endregion
        protected TextBoxBase()
        {
            try
            {
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                this.Text = "";
                // AutoSize is turned off first so the 19-pixel height set next is not replaced by
                // a height taken from the font.
                this.AutoSize = false;
                if (!this.Multiline)
                    this.Size = new Size(this.Size.Width, 19);

                // Replacing the default Top|Left anchor with Left|Right leaves no vertical anchor.
                // SetBoundsCore tests for exactly this when it keeps the box's top during layout.
                this.Anchor = AnchorStyles.Left | AnchorStyles.Right;


                errorProvider = new ErrorProvider();
                // With NeverBlink, an error icon appears without flashing.
                errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

                // The box subscribes to its own GotFocus event, so the sender that OnGotFocus
                // receives is this box.
                this.GotFocus += new EventHandler(OnGotFocus);


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #region ITortaraControlBase members

        public bool IsDirty
        {
            get
            {
                try
                {
                    return _bDirty;
                }
                catch (Exception ex)
                {
                    return false;
                }
            }
            set
            {
                try
                {
                    _bDirty = value;
                }
                catch (Exception ex)
                {
                }
            }
        }
        #endregion

        #region Public Properties


        /// <summary>
        /// Only stores the flag. This class does not check an empty box against it.
        /// </summary>
        public bool Required
        {
            get
            {
                try
                {
                    return this.required;
                }
                catch (Exception ex)
                {
                    return false;
                }
            }
            set
            {
                try
                {
                    this.required = value;
                }
                catch (Exception ex)
                {
                }

            }
        }

        public string HiddenText
        {
            get
            {
                try
                {
                    return this.hiddenText;
                }
                catch (Exception ex)
                {
                    return null;
                }
            }
            set
            {
                try
                {
                    this.hiddenText = value;
                }
                catch (Exception ex)
                {
                }
            }
        }
        private TextBoxAttributes attributes;
        private string labelText;
        private char labelHideCharacter;
        private bool includeControlCharswithMaxLength;

        /// <summary>
        /// Name of the field for messages, when it differs from the label's text. Stored only,
        /// like LabelHideCharacter and IncludeControlCharswithMaxLength.
        /// </summary>
        public string LabelText
        {
            get { return this.labelText; }
            set { this.labelText = value; }
        }

        public char LabelHideCharacter
        {
            get { return this.labelHideCharacter; }
            set { this.labelHideCharacter = value; }
        }

        public bool IncludeControlCharswithMaxLength
        {
            get { return this.includeControlCharswithMaxLength; }
            set { this.includeControlCharswithMaxLength = value; }
        }

        /// <summary>
        /// The box's typing options (upper case, tab, tilde, trimming, word completion).
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TextBoxAttributes Attributes
        {
            get
            {
                if (this.attributes == null)
                {
                    // Created on first read, with this box as its owner, so the designer and
                    // callers always get the same instance. With Content serialization, the
                    // designer writes out the object's properties rather than replacing the
                    // object.
                    this.attributes = new TextBoxAttributes(this);
                }
                return this.attributes;
            }
        }

        public Label AssociatedLabel
        {
            get
            {
                try
                {
                    return this.associatedLabel;
                }
                catch (Exception ex)
                {
                    return null;
                }
            }
            set
            {
                try
                {
                    this.associatedLabel = value;
                }
                catch (Exception ex)
                {
                }
            }
        }

        #endregion


        #region Misc
    #region For PDF

        /// <summary>
        /// Starts empty. Because it is hidden from designer serialization, only code that runs at
        /// runtime can set it.
        /// </summary>
        private string _pdfMappingName = "";
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string PDFMappingName
        {
            get
            {
                try
                {
                    return this._pdfMappingName;
                }
                catch (Exception ex)
                {
                    return null;
                }
            }
            set
            {
                try
                {
                    this._pdfMappingName = value;
                }
                catch (Exception ex)
                {
                }
            }
        }

    #endregion
        protected virtual void OnGotFocus(object sender, EventArgs e)
        {
            try
            {
                // The cast would fail if the handler were attached to a control that is not a
                // TextBoxBase. The exception would then be shown in the catch block.
                TextBoxBase txtBox = (TextBoxBase)sender;
                txtBox.SelectionStart = 0;
                // Selecting from 0 for the full text length highlights everything, so typing
                // replaces the old value.
                txtBox.SelectionLength = txtBox.Text.Length;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// A layout keeps the top of a box anchored neither top nor bottom (the Left|Right set above), where .NET
        /// puts it while its container keeps its height. Mono's layout measures such a box from its container's
        /// display area's bottom when it is placed but from the area's height when laying it out, and so lifts it
        /// by half the area's top (8 pixels below a group box's caption) at each layout after a placing.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // Location is changed only when the layout passes no specified bounds and the box has
            // neither a top nor a bottom anchor. Example: a box at Top 30 offered y 22 by a layout
            // keeps 30, while x, width and height pass through. Explicit moves still apply.
            if (specified == BoundsSpecified.None && (this.Anchor & (AnchorStyles.Top | AnchorStyles.Bottom)) == 0)
                y = this.Top;
            base.SetBoundsCore(x, y, width, height, specified);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
        #endregion

        protected override void OnTextChanged(EventArgs e)
        {
            try
            {
                // The base call comes first so that data bindings and TextChanged subscribers see
                // the change before the empty-text handling below.
                base.OnTextChanged(e);	//to allow databindings
                //To trap the backspace keypress, and workaround this http://support.microsoft.com/?scid=kb%3Ben-us%3B826577&x=8&y=19
                if (this.Text.Length == 0)
                {
                    // Assigning an empty string normalises the Text value before focus is set.
                    this.Text = "";
                    // Focusing an emptied box keeps the cursor there for further typing.
                    this.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
    }
#endregion

#endregion
}
