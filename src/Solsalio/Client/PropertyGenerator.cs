/*
 * Turns a semicolon-separated list of "type name" pairs typed into the left box into C# source
 * text in the right box: one private backing field per pair, then a region of public properties
 * that read and write those fields. The Generate button's click handler passes the input text to
 * the generator, and the generator writes the finished text to the output box only at the end.
 * Errors from generation go back to the click handler, which shows them instead of passing them
 * further up. The remaining form members are empty or fixed stubs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Controls;

using Tortara.Framework.Forms;

namespace Solsalio.Client
{
	public class PropertyGenerator : PriroNixChildDoc, ISolsalioForm
	{
		#region Controls

		private NSimpleTextBox txtProperties;
		private NButton btnGenerate;
		/// <summary>
		/// Output box; its text is replaced on each successful generation.
		/// </summary>
		private NSimpleTextBox txtPropertyCode;
		private NLabel nLabel2;
		private NLabel nLabel1;
		private NLabel nLabel3;
		private System.ComponentModel.IContainer components = null;
		#endregion

		private string CLASS_NAME = "PropertyGenerator";

		#region Constructor

		public PropertyGenerator()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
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
			this.txtProperties = new Tortara.Framework.Controls.NSimpleTextBox();
			this.btnGenerate = new Tortara.Framework.Controls.NButton();
			this.txtPropertyCode = new Tortara.Framework.Controls.NSimpleTextBox();
			this.nLabel2 = new Tortara.Framework.Controls.NLabel();
			this.nLabel1 = new Tortara.Framework.Controls.NLabel();
			this.nLabel3 = new Tortara.Framework.Controls.NLabel();
			this.SuspendLayout();
			// 
			// txtProperties
			// 
			this.txtProperties.AcceptsReturn = true;
			this.txtProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtProperties.AssociatedLabel = null;
			this.txtProperties.AutoSize = false;
			this.txtProperties.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtProperties.HiddenText = "";
			this.txtProperties.Location = new System.Drawing.Point(31, 26);
			this.txtProperties.Multiline = true;
			this.txtProperties.Name = "txtProperties";
			this.txtProperties.Required = true;
			this.txtProperties.Size = new System.Drawing.Size(242, 388);
			this.txtProperties.TabIndex = 0;
			this.txtProperties.Text = "";
			this.txtProperties.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.STRING;
			// 
			// btnGenerate
			// 
			this.btnGenerate.AssociatedLabel = null;
			this.btnGenerate.BackColor = System.Drawing.Color.LightSteelBlue;
			this.btnGenerate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnGenerate.Location = new System.Drawing.Point(280, 167);
			this.btnGenerate.Name = "btnGenerate";
			this.btnGenerate.Required = false;
			this.btnGenerate.TabIndex = 1;
			this.btnGenerate.Text = "Generate >>";
			this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
			// 
			// txtPropertyCode
			// 
			this.txtPropertyCode.AcceptsReturn = true;
			this.txtPropertyCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtPropertyCode.AssociatedLabel = null;
			this.txtPropertyCode.AutoSize = false;
			this.txtPropertyCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPropertyCode.HiddenText = "";
			this.txtPropertyCode.Location = new System.Drawing.Point(361, 26);
			this.txtPropertyCode.Multiline = true;
			this.txtPropertyCode.Name = "txtPropertyCode";
			this.txtPropertyCode.Required = true;
			this.txtPropertyCode.Size = new System.Drawing.Size(409, 388);
			this.txtPropertyCode.TabIndex = 5;
			this.txtPropertyCode.Text = "";
			this.txtPropertyCode.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.STRING;
			// 
			// nLabel2
			// 
			this.nLabel2.AssociatedLabel = null;
			this.nLabel2.Location = new System.Drawing.Point(29, 420);
			this.nLabel2.Name = "nLabel2";
			this.nLabel2.Required = false;
			this.nLabel2.TabIndex = 7;
			this.nLabel2.Text = "Example Format:";
			this.nLabel2.Click += new System.EventHandler(this.nLabel2_Click);
			// 
			// nLabel1
			// 
			this.nLabel1.AssociatedLabel = null;
			this.nLabel1.Location = new System.Drawing.Point(40, 442);
			this.nLabel1.Name = "nLabel1";
			this.nLabel1.Required = false;
			this.nLabel1.Size = new System.Drawing.Size(259, 23);
			this.nLabel1.TabIndex = 8;
			this.nLabel1.Text = "string Test1;string Test2;int Test3";
			// 
			// nLabel3
			// 
			this.nLabel3.AssociatedLabel = null;
			this.nLabel3.Location = new System.Drawing.Point(38, 462);
			this.nLabel3.Name = "nLabel3";
			this.nLabel3.Required = false;
			this.nLabel3.Size = new System.Drawing.Size(259, 23);
			this.nLabel3.TabIndex = 9;
			this.nLabel3.Text = "Notice: NO ENDING SEMICOLON!!";
			// 
			// PropertyGenerator
			// 
			this.Controls.Add(this.nLabel3);
			this.Controls.Add(this.nLabel1);
			this.Controls.Add(this.nLabel2);
			this.Controls.Add(this.txtPropertyCode);
			this.Controls.Add(this.btnGenerate);
			this.Controls.Add(this.txtProperties);
			this.Name = "PropertyGenerator";
			this.ResumeLayout(false);

		}
		#endregion

		#region ISolsalioForm methods
		public void RefreshScreen()
		{
		}
		/// <summary>
		/// Always reports false, and any value assigned is ignored.
		/// </summary>
		public bool IsPatientAware { get { return false; } set { } }

		/// <summary>
		/// Hides the base Display with an empty body, so arguments passed here have no effect.
		/// </summary>
		public new void Display(params string[] arguments) { }
		#endregion
		#region Private Methods

		/// <summary>
		/// Builds the text in two passes over the same split entries. Example: "string Test1;int
		/// Test3" yields "private string _test1;" and "private int _test3;", then "public string
		/// Test1" with a get returning _test1 and a set assigning value to _test1, and the same for
		/// Test3.
		/// </summary>
		private void GeneratePropertyCode(string propertyText)
		{
			string METHOD = "GeneratePropertyCode()";

			StringBuilder sb = new StringBuilder();

			try
			{
				// Split text into separate properties
				string[] properties = propertyText.Split(new char[] { ';' });

				sb.AppendFormat("// Private property variables {0}{0}", System.Environment.NewLine);

				// Write all property variables
				for (int i = 0; i < properties.Length; i++)
				{
					// Split our property info, into type and name
					string[] propParts = properties[i].Split(new char[] { ' ' });

					// Get property name's first character
					string firstChar = propParts[1].Substring(0, 1).ToLower();

					// Get property name's remaining characters
					string remainChars = propParts[1].Substring(1, propParts[1].Length - 1);

					// Append it to string builder, Type and name
					sb.AppendFormat("private {0} _{1}{2};{3}", propParts[0], firstChar, remainChars, System.Environment.NewLine);
				}

				sb.AppendFormat("{0}{0}#region Private Properties {0}{0}", System.Environment.NewLine);

				// Start Setting txtPropertyCode text box
				for (int i = 0; i < properties.Length; i++)
				{
					// Split our property info, into type and name
					string[] propParts = properties[i].Split(new char[] { ' ' });

					// Get property name's first character
					string firstChar = propParts[1].Substring(0, 1).ToLower();

					// Get property name's remaining characters
					string remainChars = propParts[1].Substring(1, propParts[1].Length - 1);

					// Append the public property with its getter and setter
					sb.AppendFormat("public {0} {1}{2}", propParts[0], propParts[1], System.Environment.NewLine);

					sb.Append('{');
					sb.AppendFormat("{0}", System.Environment.NewLine);

					sb.Append("    get {return _");
					sb.AppendFormat("{0}{1};", firstChar, remainChars);
					sb.Append("}");
					sb.AppendFormat("{0}", System.Environment.NewLine);

					sb.Append("    set {_");
					sb.AppendFormat("{0}{1} = value;", firstChar, remainChars);
					sb.Append("}");
					sb.AppendFormat("{0}", System.Environment.NewLine);

					sb.Append('}');
					sb.AppendFormat("{0}{0}", System.Environment.NewLine);
				}

				sb.AppendFormat("#endregion{0}{0}", System.Environment.NewLine);

				// Assigned only after both passes finish, so a failing entry leaves the previous
				// output unchanged.
				this.txtPropertyCode.Text = sb.ToString();
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
			{
				// Adds this class and method to the exception's call stack before rethrowing, so
				// the click handler's catch can add its own frame.
				ne.CallStack.Push(CLASS_NAME, METHOD);
				throw ne;
			}

			catch (SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, METHOD, se);
			}

			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD, ex);
			}
		}
		#endregion

		#region Control Events

		/// <summary>
		/// As the top of this call chain, the handler shows errors with Error.Show rather than
		/// rethrowing them into the event loop.
		/// </summary>
		private void btnGenerate_Click(object sender, System.EventArgs e)
		{
			string METHOD = "btnGenerate_Click()";

			try
			{
				GeneratePropertyCode(this.txtProperties.Text);
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD);
				Error.Show(ne);
			}

			catch (SqlException se)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD, se));
			}

			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD, ex));
			}
		}

		private void nLabel2_Click(object sender, EventArgs e)
		{

		}

		#endregion
	}
}
