/*
 * A modal dialog that shows a block of text read-only, lets the user search it and saves it to a
 * file. Display sizes and titles the window, loads the text and blocks in ShowDialog until the
 * form closes. The three search handlers share one piece of state, the rich text box's selection.
 * Each reads where the selection starts, repaints all text WhiteSmoke, runs RichTextBox.Find and
 * paints a match yellow, leaving it selected so the next search continues from it. Handlers wrap
 * failures in TortaraException and show them through Error.Show, while Display rethrows to its
 * caller.
 */
using System;
using System.IO;
using System.Text;

using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;

using Microsoft.Data.SqlClient;
using Tortara.Framework.App.Resource;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Form = System.Windows.Forms.Form;
using NButton = Tortara.Framework.Controls.NButton;
using NLabel = Tortara.Framework.Controls.NLabel;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;


namespace Tortara.Framework.Forms
{
	/// <summary>
	/// Allows user to see and or save ass text box with word search
	/// functionality.
	/// </summary>
	public class SearchableText : Form
	{
        /// <summary>
        /// Paired with each method's name to tag exceptions raised here.
        /// </summary>
        String CLASS_NAME = "SearchableText";
        //************************************************************************
        // Form Data
        //************************************************************************

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the displayed text; its current selection is the only search position the find
        /// handlers keep between clicks.
        /// </summary>
        private System.Windows.Forms.RichTextBox richTextSearchable;
        /// <summary>
        /// Read anew on every find click, so changing it between clicks searches for the new text
        /// from the current selection.
        /// </summary>
        private NSimpleTextBox txtSearchText;
        private NLabel lblSearchText;
        private NButton btnClose;
        private NButton btnFindAll;
        private NButton btnFindBack;
        private NButton btnFindFwd;
        private NButton btnSaveFile;

        /// <summary>
        /// Prepares the component and display.
        /// </summary>
        public SearchableText()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}


        /// <summary>
        /// Display the form control passsing it the statemements and 
        ///  seting up the Searchable text to display the text.
        /// </summary>
        /// <param name="TextToDisplay">Text to display</param>
        /// <param name="docTitle">Doc title Don't use a period or dash or underscore</param>
        /// <param name="hSize">Horizontal size in pixels from the left marging of the screen 
        ///                     To the right margin of the screen (When the screen is not maximized of course)</param>
        /// <param name="vSize">Vertical size in pixels from the above marging of the screen 
        ///                    To the bottom margin of the screen (When the screen is not maximized of course)</param>
        public DialogResult Display(String TextToDisplay,
                                     String docTitle,
                                     int hSize,
                                     int vSize)
        {
            // Used only to tag exceptions with where they came from.
            String methodName = "Display";

            try
            {
                // Size is set before ShowDialog so the window opens at the requested size; the
                // designer anchors the text box on all four sides so it stretches, while the
                // search controls stay at the bottom right.
                Height = vSize;
                Width = hSize;

                Text = docTitle;

                // ReadOnly stops edits to the loaded text but still lets the selection move, which
                // the find handlers depend on.
                this.richTextSearchable.Text = TextToDisplay;
                this.richTextSearchable.ReadOnly = true;

                this.Icon = ResourceManagment.GetIcon("app_icon");
                // Blocks until the form closes, for example through the Close button, and hands
                // the result back to the caller.
                return this.ShowDialog();
            }
            catch (TortaraException exc)
            {
                // A TortaraException raised below gets this frame pushed onto its own call stack
                // and is passed on; any other exception is wrapped in a new TortaraException with
                // an empty message.
                exc.CallStack.Push(CLASS_NAME, methodName);
                throw exc;
            }
            catch (SqlException exc)
            {
                throw new TortaraException("", CLASS_NAME, methodName, exc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, methodName, exc);
            }
        }



        private void btnClose_Click(object sender, EventArgs e)
        {
            String methodName = "btnClose_Click";

            try{
                // Closing the form ends the modal loop started by ShowDialog in Display.
                Close();
            }catch (TortaraException exc){
                exc.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(exc);
            }catch(SqlException exc){
                Tortara.Framework.Common.Error.Show( new TortaraException("",CLASS_NAME,methodName, exc));
            }catch(Exception exc){
                Tortara.Framework.Common.Error.Show( new TortaraException("",CLASS_NAME,methodName, exc));
            }
        }

        private void btnFindFwd_Click(object sender, EventArgs e)
        {
            String methodName = "btnFindFwd_Click";

            try{
                // Taken before SelectAll and DeselectAll move the selection, so it still marks the
                // match found by the last search.
                Int32 selStart = this.richTextSearchable.SelectionStart;

                // Selecting everything and painting it WhiteSmoke wipes the yellow from earlier
                // searches before a new match is marked.
                this.richTextSearchable.SelectAll();
                this.richTextSearchable.SelectionBackColor = Color.WhiteSmoke;
                this.richTextSearchable.DeselectAll();

                Int32 pos = 0;

                // start where user left off
                pos = selStart + 1 ;
            
    
                // Starting one past the previous match's start skips that match; a match selected
                // at 10 makes the search begin at 11 and run to the end of the text.
                this.richTextSearchable.Find(this.txtSearchText.Text.ToString(), pos, RichTextBoxFinds.None);

                // DeselectAll left the selection empty, so a length still zero means Find selected
                // nothing.
                if (this.richTextSearchable.SelectionLength == 0 )
                {
                    MessageBox.Show("The string that you are seaching for was not found.");
                }
                else 
                {
                    // The match stays selected after painting, so its start becomes the starting
                    // point of the next forward or backward search.
                    this.richTextSearchable.SelectionBackColor = Color.Yellow;
                    this.richTextSearchable.ScrollToCaret();
                }
            }catch (TortaraException exc){
                exc.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(exc);
            }catch(SqlException exc){
                Tortara.Framework.Common.Error.Show( new TortaraException("",CLASS_NAME,methodName, exc));
            }catch(Exception exc){
                Tortara.Framework.Common.Error.Show( new TortaraException("",CLASS_NAME,methodName, exc));
            }
        }

        private void btnFindBack_Click(object sender, EventArgs e)
        {
            String methodName = "btnFindBack_Click";

            try{
                Int32 selStart = this.richTextSearchable.SelectionStart;

                this.richTextSearchable.SelectAll();
                this.richTextSearchable.SelectionBackColor = Color.WhiteSmoke;
                this.richTextSearchable.DeselectAll();

                Int32 lastPointer;
                // By default the backward search covers the whole text, so from the top it finds
                // the last occurrence.
                lastPointer = this.richTextSearchable.TextLength;  
                // if user had started on a string already
                if (selStart != 0  )
                    lastPointer = selStart;
            
                // The search range always begins at the start of the text; with an end of 40 the
                // reverse search returns the occurrence nearest 40 that lies before it.
                Int32 pos = 0;
            
    
                // A match that reaches past lastPointer is outside the range, so the match
                // currently selected is not found again.
                this.richTextSearchable.Find(this.txtSearchText.Text.ToString(), pos, lastPointer, RichTextBoxFinds.Reverse);

                if (this.richTextSearchable.SelectionLength == 0 )
                {
                    MessageBox.Show("The string that you are seaching for was not found.");
                }
                else 
                {
                    // Leaving this match selected makes the next Find Back stop before it,
                    // stepping backwards one occurrence per click.
                    this.richTextSearchable.SelectionBackColor = Color.Yellow;
                    this.richTextSearchable.ScrollToCaret();
                }
            }catch (TortaraException exc){
                exc.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(exc);
            }catch(SqlException exc){
                Tortara.Framework.Common.Error.Show( new TortaraException("",CLASS_NAME,methodName, exc));
            }catch(Exception exc){
                Tortara.Framework.Common.Error.Show( new TortaraException("",CLASS_NAME,methodName, exc));
            }
        }

        private void btnFindAll_Click(object sender, EventArgs e)
        {
            String methodName = "btnFindAll_Click";

            try{
                Int32 selStart = this.richTextSearchable.SelectionStart;

                this.richTextSearchable.SelectAll();
                this.richTextSearchable.SelectionBackColor = Color.WhiteSmoke;
                this.richTextSearchable.DeselectAll();

                Int32 pos = 0;
                // always start at the begining
                    pos = 0;
            
                // Find All ignores the current selection and always scans from the start of the
                // text.
                this.richTextSearchable.Find(this.txtSearchText.Text.ToString(), pos, RichTextBoxFinds.None);

                if (this.richTextSearchable.SelectionLength == 0 )
                {
                    MessageBox.Show("The string that you are seaching for was not found.");
                    // On no match the text stays all WhiteSmoke and nothing is selected.
                    return;
                }

                    // The first match is handled here, then the loop repeats the same steps until
                    // Find selects nothing.
                    this.richTextSearchable.SelectionBackColor = Color.Yellow;
                    this.richTextSearchable.ScrollToCaret();
                    
                     // start where user left off
                     pos = this.richTextSearchable.SelectionStart + 1 ;
          
                    this.richTextSearchable.DeselectAll();
                    // Restarting one past each match's start also marks overlapping matches:
                    // searching "aa" in "aaa" paints matches at 0 and 1.
                    this.richTextSearchable.Find(this.txtSearchText.Text.ToString(), pos, RichTextBoxFinds.None);
            
                // DeselectAll before each Find makes a zero length mean no further match, which
                // ends the loop with the last match still selected.
                while (this.richTextSearchable.SelectionLength != 0 )
                {
                    this.richTextSearchable.SelectionBackColor = Color.Yellow;
                    this.richTextSearchable.ScrollToCaret();

                     // start where user left off
                     pos = this.richTextSearchable.SelectionStart + 1 ;
          
                     this.richTextSearchable.DeselectAll();
                    this.richTextSearchable.Find(this.txtSearchText.Text.ToString(), pos, RichTextBoxFinds.None);
                }
            }catch (TortaraException exc){
                exc.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(exc);
            }catch(SqlException exc){
                Tortara.Framework.Common.Error.Show( new TortaraException("",CLASS_NAME,methodName, exc));
            }catch(Exception exc){
                Tortara.Framework.Common.Error.Show( new TortaraException("",CLASS_NAME,methodName, exc));
            }
        }

        private void btnSaveFile_Click(object sender, EventArgs e)
        {
            String methodName = "btnSaveFile_Click";

            try{
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.DefaultExt = "txt";
                // Filter entries come in pairs of label and pattern, and the first pair, text
                // files, is selected at first.
                saveFileDialog.Filter = "Text file (*.txt)|*.txt|XML file (*.xml)|*.xml|All files (*.*)|*.*";
                // With AddExtension, a name typed without an extension gets DefaultExt appended.
                saveFileDialog.AddExtension =true;
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.Title = "Where do you want to save the file?";
                saveFileDialog.InitialDirectory = @"C:/";

                // On Cancel nothing is written and no message appears.
                if (saveFileDialog.ShowDialog() == DialogResult.OK){
                    // OpenFile opens the chosen file for writing and overwrites any existing
                    // content.
                    FileStream fs = (FileStream) saveFileDialog.OpenFile();

                    // GetBytes returns only the encoded characters, so the file holds the text as
                    // UTF-8 with no byte order mark.
                    byte[] info = new UTF8Encoding(true).GetBytes(this.richTextSearchable.Text);
                    fs.Write(info, 0, info.Length);

                    // Closing and disposing the stream releases the file handle before the success
                    // message is shown.
                    fs.Close();
                    fs.Dispose();

                    saveFileDialog.Dispose();
                    MessageBox.Show("The File has been sucessfully written.");
                }
            }catch (TortaraException exc){
                exc.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(exc);
            }catch(SqlException exc){
                Tortara.Framework.Common.Error.Show( new TortaraException("",CLASS_NAME,methodName, exc));
            }catch(Exception exc){
                Tortara.Framework.Common.Error.Show( new TortaraException("",CLASS_NAME,methodName, exc));
            }
        }

        //***************************************************************************************
        //  Dispose()
        //***************************************************************************************
        protected override void Dispose( bool disposing )
        {
            // Owned components are released only on an explicit Dispose, not from a finalizer; the
            // null check covers a form that never created the container.
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }

            // call bass class to dispose of the form.
            base.Dispose( disposing );
        }



        #region Windows generated code
        /// <summary>
        /// This method is required for Windows Form Designer support.
        /// Do not modify the contents of this method with the
        /// code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.richTextSearchable = new System.Windows.Forms.RichTextBox();
            this.txtSearchText = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblSearchText = new Tortara.Framework.Controls.NLabel();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.btnFindAll = new Tortara.Framework.Controls.NButton();
            this.btnFindBack = new Tortara.Framework.Controls.NButton();
            this.btnFindFwd = new Tortara.Framework.Controls.NButton();
            this.btnSaveFile = new Tortara.Framework.Controls.NButton();
            this.SuspendLayout();
            // 
            // richTextSearchable
            // 
            this.richTextSearchable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextSearchable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.richTextSearchable.Location = new System.Drawing.Point(8, 8);
            this.richTextSearchable.Name = "richTextSearchable";
            this.richTextSearchable.Size = new System.Drawing.Size(408, 504);
            this.richTextSearchable.TabIndex = 0;
            this.richTextSearchable.Text = "";
            // 
            // txtSearchText
            // 
            this.txtSearchText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearchText.AssociatedLabel = null;
            this.txtSearchText.HiddenText = "";
            this.txtSearchText.IsDirty = false;
            this.txtSearchText.Location = new System.Drawing.Point(87, 518);
            this.txtSearchText.Name = "txtSearchText";
            this.txtSearchText.Required = false;
            this.txtSearchText.ShowCutCopyPasteContextMenu = false;
            this.txtSearchText.Size = new System.Drawing.Size(329, 22);
            this.txtSearchText.TabIndex = 1;
            this.txtSearchText.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.String;
            this.txtSearchText.UnderlineYOffset = 0;
            // 
            // lblSearchText
            // 
            this.lblSearchText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSearchText.AssociatedLabel = null;
            this.lblSearchText.AutoSize = true;
            this.lblSearchText.IsDataLabel = false;
            this.lblSearchText.Location = new System.Drawing.Point(15, 521);
            this.lblSearchText.Name = "lblSearchText";
            this.lblSearchText.Required = false;
            this.lblSearchText.Size = new System.Drawing.Size(68, 13);
            this.lblSearchText.TabIndex = 2;
            this.lblSearchText.Text = "Search Text:";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Unknown;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(339, 547);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(77, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnFindAll
            // 
            this.btnFindAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFindAll.AssociatedLabel = null;
            this.btnFindAll.AssociatedMenuName = null;
            this.btnFindAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Unknown;
            this.btnFindAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnFindAll.Location = new System.Drawing.Point(257, 547);
            this.btnFindAll.Name = "btnFindAll";
            this.btnFindAll.Required = false;
            this.btnFindAll.Size = new System.Drawing.Size(80, 23);
            this.btnFindAll.TabIndex = 4;
            this.btnFindAll.Text = "Find All";
            this.btnFindAll.UseVisualStyleBackColor = true;
            this.btnFindAll.Click += new System.EventHandler(this.btnFindAll_Click);
            // 
            // btnFindBack
            // 
            this.btnFindBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFindBack.AssociatedLabel = null;
            this.btnFindBack.AssociatedMenuName = null;
            this.btnFindBack.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Unknown;
            this.btnFindBack.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnFindBack.Location = new System.Drawing.Point(174, 547);
            this.btnFindBack.Name = "btnFindBack";
            this.btnFindBack.Required = false;
            this.btnFindBack.Size = new System.Drawing.Size(80, 23);
            this.btnFindBack.TabIndex = 5;
            this.btnFindBack.Text = "Find Back";
            this.btnFindBack.UseVisualStyleBackColor = true;
            this.btnFindBack.Click += new System.EventHandler(this.btnFindBack_Click);
            // 
            // btnFindFwd
            // 
            this.btnFindFwd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFindFwd.AssociatedLabel = null;
            this.btnFindFwd.AssociatedMenuName = null;
            this.btnFindFwd.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Unknown;
            this.btnFindFwd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnFindFwd.Location = new System.Drawing.Point(91, 547);
            this.btnFindFwd.Name = "btnFindFwd";
            this.btnFindFwd.Required = false;
            this.btnFindFwd.Size = new System.Drawing.Size(80, 23);
            this.btnFindFwd.TabIndex = 6;
            this.btnFindFwd.Text = "Find Forward";
            this.btnFindFwd.UseVisualStyleBackColor = true;
            this.btnFindFwd.Click += new System.EventHandler(this.btnFindFwd_Click);
            // 
            // btnSaveFile
            // 
            this.btnSaveFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveFile.AssociatedLabel = null;
            this.btnSaveFile.AssociatedMenuName = null;
            this.btnSaveFile.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Unknown;
            this.btnSaveFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSaveFile.Location = new System.Drawing.Point(8, 547);
            this.btnSaveFile.Name = "btnSaveFile";
            this.btnSaveFile.Required = false;
            this.btnSaveFile.Size = new System.Drawing.Size(80, 23);
            this.btnSaveFile.TabIndex = 7;
            this.btnSaveFile.Text = "Save To File";
            this.btnSaveFile.UseVisualStyleBackColor = true;
            this.btnSaveFile.Click += new System.EventHandler(this.btnSaveFile_Click);
            // 
            // SearchableText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(423, 582);
            this.Controls.Add(this.btnSaveFile);
            this.Controls.Add(this.btnFindFwd);
            this.Controls.Add(this.btnFindBack);
            this.Controls.Add(this.btnFindAll);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblSearchText);
            this.Controls.Add(this.txtSearchText);
            this.Controls.Add(this.richTextSearchable);
            this.Name = "SearchableText";
            this.Text = "SearchableText";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

     
	}
}
