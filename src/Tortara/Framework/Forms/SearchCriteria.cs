/*
 * Builds a search form at run time from a list of parameter definitions, then turns the user's
 * entries back into stored procedure arguments. Display records the search ID and parent form and
 * creates ten fixed slot panels split over two columns. It then loads a Parameters collection from
 * the parent's server and puts one control into the slot that each parameter's Location names.
 * panelArray, labelArray and controlArray are parallel arrays indexed by that Location, so
 * CreateStoredProcedureParam finds each control in the same slot AddControl filled. CreatePanels
 * must run before ClearPanels and AddControl, since both dereference the panels and labels it
 * creates.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Microsoft.Data.SqlClient;
using System.Reflection;

using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common.Forms;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;

namespace Tortara.Framework.Forms
{
	/// <summary>
	/// Hosts the Criteria group box; every control built at run time goes into pnlLeft or pnlRight
	/// inside it.
	/// </summary>
	public class SearchCriteria : System.Windows.Forms.UserControl
	{
		#region Private Fields
		
		private string CLASS_NAME = "SearchCriteria";
		
		private int iSearchID;
		
		private SdiForm SdiParent;
		
		/// <summary>
		/// Loaded anew on each GetCriteriaDetails call and read by both AddControl and
		/// CreateStoredProcedureParam, so reading values needs a prior Display.
		/// </summary>
		private Parameters parameters;
		
		private bool bIsLoading;
		
		/// <summary>
		/// Ten slots: indexes 0 to 4 sit in the left column and 5 to 9 in the right. A parameter's
		/// Location must fall in 0 to 9 or the array access throws IndexOutOfRangeException.
		/// </summary>
		private NPanel[] panelArray = new NPanel[10];
		
		private NLabel[] labelArray = new NLabel[10];

		/// <summary>
		/// Holds the input control built for each slot. A slot stays null until a displayed
		/// parameter names it, and ClearPanels removes whatever is there before a rebuild.
		/// </summary>
		private Control[] controlArray = new Control[10];

		/// <summary>
		/// x offset of every label inside its slot panel; AddControl moves labels here after
		/// CreatePanels placed them at 20.
		/// </summary>
		private const int xLabelLocation = 10;
		/// <summary>
		/// x offset of every input control, leaving room for the 130-pixel label that starts at x =
		/// 10.
		/// </summary>
		private const int xControlLocation = 150;
		/// <summary>
		/// Used with the slot panel height to centre each label vertically in CreatePanels.
		/// </summary>
		private const int lblHeight = 16;
		private const int lblWidth = 130;

		protected NLabel lblRequired;
		private const int marginHeight = 7;

		private NGroupBox grpDescription;
		private NLabel lblDescription;
		private const int margin = 25;

		private DataView currentView;

		protected CurrencyManager cm;

		private DataSet dsSearchTypes = new DataSet();
		private int iFillColumn;
		protected int gridColumnCount;

		private ColumnInfo[] columnInfo;

		/// <summary>
		/// Count of checked items in the NCheckedListBox being read; set and used only inside
		/// CreateStoredProcedureParam to recognise the last item.
		/// </summary>
		private int maxItems;
		
		private DataSet dsSearchResults;
		
		private bool ignoreDefault = false;
		
		private bool setMax;
		#endregion Private Fields
		
		#region Components Utilized in the Design
		
		private System.ComponentModel.IContainer components;
		#endregion Components Utilized in the Design
		#region Private Fields
		private NGroupBox grpCriteria;
		private NPanel pnlMain;
		private NPanel pnlRight;
		private NPanel pnlLeft;
		#endregion Private Fields
		
		#region Constructors
		
		public SearchCriteria()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();			
		}
		
		#endregion Constructors
		
		#region Public Functions
		
		/// <summary>
		/// Entry point for building the form; it must be called before CreateStoredProcedureParam.
		/// Each call creates a fresh set of ten panels, adds them to the two columns and then
		/// rebuilds the controls.
		/// </summary>
		public void Display(
			int pSearchID, 
			SdiForm pSdiParent		
		)
		{    
			string methodName = "Display";
			
			try
			{
				// The main panel is hidden while panels and controls are built, and the finally
				// block shows it again even when building throws.
				this.pnlMain.Visible = false;
				//set module variables
				iSearchID = pSearchID;
				SdiParent = pSdiParent;				
				
				//setup display
				CreatePanels();

				//Set details
				GetCriteriaDetails();
			}
			catch (TortaraException ex)
			{
				// A TortaraException only gets this frame pushed onto its call stack. Any other
				// exception is wrapped with the class and method names, so callers only ever see
				// TortaraException. Every method below follows the same pattern.
				ex.CallStack.Push(CLASS_NAME, methodName);
				throw ex;
			}
			catch (SqlException ex)
			{
				TortaraException belvoraEx = new TortaraException(
					"",
					CLASS_NAME,
					methodName,
					ex);
				throw belvoraEx;
			}
			catch (Exception ex)
			{
				TortaraException belvoraEx = new TortaraException(
					"",
					CLASS_NAME,
					methodName,
					ex);
				throw belvoraEx;
			}
			finally
			{
				this.pnlMain.Visible = true;
			}
		}
		
		#endregion Public Functions
		
		#region Private Functions
		
		/// <summary>
		/// Loads the parameter definitions for the current search ID from the parent's server, then
		/// empties the slots and refills them.
		/// </summary>
		private void GetCriteriaDetails()
		{
			string methodName = "GetCriteria()";
			
			try
			{
				parameters = new Parameters(SdiParent.Server, iSearchID, 1);

				// Clearing first removes controls left from the previous parameter set, because
				// AddControl only touches slots that displayed parameters name.
				ClearPanels();
				
				AddControl();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, methodName);
				throw ex;
			}
			catch (SqlException ex)
			{
				TortaraException belvoraEx = new TortaraException(
					"",
					CLASS_NAME,
					methodName,
					ex);
				throw belvoraEx;
			}
			catch (Exception ex)
			{
				TortaraException belvoraEx = new TortaraException(
					"",
					CLASS_NAME,
					methodName,
					ex);
				throw belvoraEx;
			}
		}
		
		private void ClearPanels()
		{
			string methodName = "ClearPanels";
			
			try
			{
				// Walks all ten slots, not only the used ones; panelArray and labelArray must
				// already be filled by CreatePanels or this throws NullReferenceException.
				for(int i = 0; i < panelArray.Length; i++)
				{
					panelArray[i].Controls.Remove(controlArray[i]);
					labelArray[i].Text = "";
					panelArray[i].Refresh();
				}
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, methodName);
				throw ex;
			}
			catch (SqlException ex)
			{
				TortaraException belvoraEx = new TortaraException(
					"",
					CLASS_NAME,
					methodName,
					ex);
				throw belvoraEx;
			}
			catch (Exception ex)
			{
				TortaraException belvoraEx = new TortaraException(
					"",
					CLASS_NAME,
					methodName,
					ex);
				throw belvoraEx;
			}
		}
		
		/// <summary>
		/// Builds one control per displayed parameter; parameters with DisplayParameter false get
		/// no control. The suffix of ControlType picks the branch that fills or defaults that
		/// control type, then common code sizes it and places it in its slot.
		/// </summary>
		private void AddControl()
		{
			string methodName = "AddControl";
			
			try
			{
				for(int i = 0; i < parameters.Count; i++)
				{
					if(parameters[i].DisplayParameter)
					{
						//the framework controls are built into this assembly
						Assembly Framework = System.Reflection.Assembly.GetExecutingAssembly();
						
						// CreateInstance looks up ControlType as a full type name in this assembly
						// and returns null if none matches; the Name assignment then throws and
						// reaches the caller as TortaraException. Two displayed parameters with
						// the same Location both end up in that panel, but only the later one
						// stays in controlArray and the label.
						controlArray[parameters[i].Location] = (Control)Framework.CreateInstance(parameters[i].ControlType);
						// Names use the collection index i rather than the slot, so each
						// parameter's control gets a distinct name.
						controlArray[parameters[i].Location].Name = "myControl" + i.ToString();
						
						//set up the combo boxes
						if(parameters[i].ControlType.EndsWith("NStandardCombo"))
						{
							// Reassigning the slot through a cast only checks the type: a control
							// that does not match its suffix throws InvalidCastException.
							controlArray[parameters[i].Location] = (NStandardCombo)controlArray[parameters[i].Location];
							//fills controls based on combo						
							if(parameters[i].ProcName != "")
							{    
								// A stored procedure name takes precedence over a table name; if
								// both are empty the combo is left unfilled.
								CommonMethods.FillBoundCombo((NStandardCombo)controlArray[parameters[i].Location], SdiParent.Server, parameters[i].ProcName, 
									parameters[i].DisplayColumn, parameters[i].ValueColumn, null);    
							}
							else if(parameters[i].TableName != "")
							{
								// Fills the combo from the table with the filter 1=1, which
								// matches every row.
								CommonMethods.FillBoundCombo(SdiParent.Server, parameters[i].ValueColumn, parameters[i].DisplayColumn, parameters[i].TableName,
								(NStandardCombo)controlArray[parameters[i].Location], "1=1", true, false);
							}
						}
						else if(parameters[i].ControlType.EndsWith("NCheckBox"))
						{
							controlArray[parameters[i].Location] = (NCheckBox)controlArray[parameters[i].Location];

							// Convert.ToBoolean accepts True or False in any letter case; any
							// other default text throws FormatException.
							if((parameters[i].DefaultValue != "") && (parameters[i].DataType == "bool"))
							{
								((NCheckBox)controlArray[parameters[i].Location]).Checked = Convert.ToBoolean(parameters[i].DefaultValue);
							}
							
							((NCheckBox)controlArray[parameters[i].Location]).Required = parameters[i].Required;
							// Only required controls are linked to their slot's label through
							// AssociatedLabel.
							if(parameters[i].Required)
							{
								((NCheckBox)controlArray[parameters[i].Location]).AssociatedLabel = labelArray[parameters[i].Location];
							}

						}
						//list controls
						else if(parameters[i].ControlType.EndsWith("NListBox"))
						{
							controlArray[parameters[i].Location] = (NListBox)controlArray[parameters[i].Location];
							
							if(parameters[i].ProcName != "")
							{    
								CommonMethods.FillBoundListControl((NListBox)controlArray[parameters[i].Location], SdiParent.Server, parameters[i].ProcName,
									parameters[i].DisplayColumn, parameters[i].ValueColumn);    
							}
							else if(parameters[i].TableName != "")
							{
								CommonMethods.FillBoundListControl(SdiParent.Server, parameters[i].ValueColumn, parameters[i].DisplayColumn, parameters[i].TableName,
									(NListBox)controlArray[parameters[i].Location]);
							}
						}
						else if(parameters[i].ControlType.EndsWith("NCheckedListBox"))
						{
							controlArray[parameters[i].Location] = (NCheckedListBox)controlArray[parameters[i].Location];
							
							if(parameters[i].ProcName != "")
							{
								CommonMethods.FillBoundListControl((NCheckedListBox)controlArray[parameters[i].Location], SdiParent.Server, parameters[i].ProcName,
									parameters[i].DisplayColumn, parameters[i].ValueColumn);    
							}
							else if(parameters[i].TableName != "")
							{
								CommonMethods.FillBoundListControl(SdiParent.Server, parameters[i].ValueColumn, parameters[i].DisplayColumn, parameters[i].TableName,
									(NCheckedListBox)controlArray[parameters[i].Location]);
							}
						}
						else if(parameters[i].ControlType.EndsWith("NSimpleTextBox"))
						{
							controlArray[parameters[i].Location] = (NSimpleTextBox)controlArray[parameters[i].Location];
							// Parameters with the ReadOnly type code switch the box to its
							// ReadOnly type.
							if (parameters[i].ParameterTypeID == (int)ParameterTypeCode.ReadOnly )
							{
								((NSimpleTextBox)controlArray[parameters[i].Location]).TextBoxType = NSimpleTextBox.Type.ReadOnly;
							}

							// Defaults are copied only for string data; a non-empty default of
							// another data type leaves the text as the new box created it.
							if(parameters[i].DefaultValue != "")
							{
								if(parameters[i].DataType == "string")
								{
									controlArray[parameters[i].Location].Text = parameters[i].DefaultValue;					
								}
							}
							else
							{
								controlArray[parameters[i].Location].Text = "";
							}
							((NSimpleTextBox)controlArray[parameters[i].Location]).Required = parameters[i].Required;
							if(parameters[i].Required)
							{
								((NSimpleTextBox)controlArray[parameters[i].Location]).AssociatedLabel = labelArray[parameters[i].Location];
							}
						}
						else if(parameters[i].ControlType.EndsWith("NNumericTextBox"))
						{
							// Numeric boxes never receive a default here, so a displayed numeric
							// parameter must be typed in before CreateStoredProcedureParam can
							// convert it.
							controlArray[parameters[i].Location] = (NNumericTextBox)controlArray[parameters[i].Location];						
							controlArray[parameters[i].Location].Text = "";
						}
						else if(parameters[i].ControlType.EndsWith("NJanusCalendar"))
						{
							// Calendars accept a null date and show a null button. With no
							// default, the value is set to Convert.ToDateTime(null), which is
							// DateTime.MinValue, and marked IsNullDate.
							controlArray[parameters[i].Location] = (NJanusCalendar)controlArray[parameters[i].Location];
							((Janus.Windows.CalendarCombo.CalendarCombo)controlArray[parameters[i].Location]).Nullable = true;
							((Janus.Windows.CalendarCombo.CalendarCombo)controlArray[parameters[i].Location]).ShowNullButton = true;
							if(parameters[i].DefaultValue != "")
							{
								// Keyword defaults apply only when DataType is DateTime. Any other
								// non-empty default, including a keyword under another data type,
								// takes the Convert.ToDateTime branch below with the long date
								// format and must parse as a date.
								if((parameters[i].DataType == "DateTime")
									&& ((parameters[i].DefaultValue == "DateTime.Now")
									||	(parameters[i].DefaultValue == "Null")
									||	(parameters[i].DefaultValue == "Today")
									||	(parameters[i].DefaultValue == "Tomorrow")
									||	(parameters[i].DefaultValue == "Begin Current Month") 
									||	(parameters[i].DefaultValue == "End Current Month") 
									||	(parameters[i].DefaultValue == "Begin Last Month")
									||	(parameters[i].DefaultValue == "End Last Month")))	
								{
									// Both keywords set the current date including the time of
									// day, not midnight.
									if (parameters[i].DefaultValue == "DateTime.Now"
										||	(parameters[i].DefaultValue == "Today"))
									{
										((Janus.Windows.CalendarCombo.CalendarCombo)controlArray[parameters[i].Location]).Value = 
											Convert.ToDateTime(System.DateTime.Now);
									}
									else if (parameters[i].DefaultValue == "Null")
									{
										// DBNull.Value.ToString() is the empty string, so this
										// only blanks the stored default; the control keeps the
										// value it was created with.
										parameters[i].DefaultValue = DBNull.Value.ToString();
									}
									else if (parameters[i].DefaultValue == "Tomorrow")
									{
										// Today is midnight, so the result is midnight of the next
										// day; the default is also rewritten as that date's text
										// in the current culture.
										DateTime tomorrowDate = System.DateTime.Today;
										tomorrowDate = tomorrowDate.AddDays(1);
										parameters[i].DefaultValue = tomorrowDate.ToString();
										((Janus.Windows.CalendarCombo.CalendarCombo)controlArray[parameters[i].Location]).Value = tomorrowDate;
									}
									//get current month - set start value and start as first day of month
									else if (parameters[i].DefaultValue == "Begin Current Month") 
									{
										int monthValue = System.DateTime.Today.Month;
										int yearValue = System.DateTime.Today.Year;
										DateTime beginCurrent = Convert.ToDateTime(new DateTime(yearValue, monthValue, 1));
										((Janus.Windows.CalendarCombo.CalendarCombo)controlArray[parameters[i].Location]).Value = 
											beginCurrent;

									}
										//get current month - set end value as last day of month
									else if (parameters[i].DefaultValue == "End Current Month") 
									{
										int monthValue = System.DateTime.Today.Month;
										int yearValue = System.DateTime.Today.Year;
										// DaysInMonth supplies the last day, e.g. 29 in February
										// of a leap year and 30 in month 4.
										DateTime endCurrent = Convert.ToDateTime(new DateTime(yearValue, monthValue, DateTime.DaysInMonth(yearValue, monthValue))); 	
										((Janus.Windows.CalendarCombo.CalendarCombo)controlArray[parameters[i].Location]).Value = 
											endCurrent;
									}
										//get past month - set start value and start as first day of month 
									else if (parameters[i].DefaultValue == "Begin Last Month")	
									{
										int monthValue = System.DateTime.Today.Month;
										int monthback;
										// Month 1 wraps to month 12 of the previous year, so the
										// result is day 1 of month 12 with the year reduced by
										// one. Other months step back by one within the same year.
										if (monthValue == 1)
											monthback = 12;
										else monthback = monthValue - 1;
										int yearValue = System.DateTime.Today.Year;
										if (monthValue == 1)
											yearValue--;
										DateTime beginlast = Convert.ToDateTime(new DateTime(yearValue, monthback, 1));
										((Janus.Windows.CalendarCombo.CalendarCombo)controlArray[parameters[i].Location]).Value = 
											beginlast;
									}
										//get past month - set end value as last day of month
									else if (parameters[i].DefaultValue == "End Last Month")
									{
										int monthValue = System.DateTime.Today.Month;
										int monthlast;
										if (monthValue == 1)
											monthlast = 12;
										else monthlast = monthValue - 1;
										int yearValue = System.DateTime.Today.Year;
										if (monthValue == 1)
											yearValue--;
										// In month 1 this gives day 31 of month 12 of the prior
										// year; in month 3 of a leap year it gives day 29 of month
										// 2.
										DateTime endlast = Convert.ToDateTime(new DateTime(yearValue, monthlast, DateTime.DaysInMonth(yearValue, monthlast)));		
										((Janus.Windows.CalendarCombo.CalendarCombo)controlArray[parameters[i].Location]).Value = 
											endlast;
									}
								}
								else
								{								
									((Janus.Windows.CalendarCombo.CalendarCombo)controlArray[parameters[i].Location]).
										DateFormat =Janus.Windows.CalendarCombo.DateFormat.Long;
									((Janus.Windows.CalendarCombo.CalendarCombo)controlArray[parameters[i].Location]).Value = 
										Convert.ToDateTime(parameters[i].DefaultValue);
								}
							}
							else
							{
								((Janus.Windows.CalendarCombo.CalendarCombo)controlArray[parameters[i].Location]).Value = 
									Convert.ToDateTime(null);									
								((Janus.Windows.CalendarCombo.CalendarCombo)controlArray[parameters[i].Location]).IsNullDate = true;
							}

							((NJanusCalendar)controlArray[parameters[i].Location]).Required = parameters[i].Required;
							if(parameters[i].Required)
							{
								((NJanusCalendar)controlArray[parameters[i].Location]).AssociatedLabel = labelArray[parameters[i].Location];
							}
						}

						// Width and height come from the parameter definition, and Top|Left
						// anchoring keeps the control fixed when its panel changes size.
						controlArray[parameters[i].Location].Width = parameters[i].Width;
						controlArray[parameters[i].Location].Height = parameters[i].Height;
						// The slot panel is then made 14 pixels taller than the control and the
						// control is centred: a 20-pixel control gives a 34-pixel panel and y =
						// (34 - 20) / 2 = 7.
						controlArray[parameters[i].Location].Anchor = AnchorStyles.Top | AnchorStyles.Left;
						
						//set the parent panel height
						panelArray[parameters[i].Location].Height = controlArray[parameters[i].Location].Height + 14;
                        
						//Set Control Location
						controlArray[parameters[i].Location].Location = 
							new Point(xControlLocation, 
							(panelArray[parameters[i].Location].Height - 
							controlArray[parameters[i].Location].Height)/2);

						//Set label Location
						labelArray[parameters[i].Location].Location = 
							new Point(xLabelLocation, 
							labelArray[parameters[i].Location].Location.Y);
						// The label keeps the y that CreatePanels computed from the original panel
						// height; only its x moves to xLabelLocation.
						labelArray[parameters[i].Location].Text = parameters[i].ParameterLabel;
						
						//add control to panel
						panelArray[parameters[i].Location].Controls.Add(controlArray[parameters[i].Location]);
						
					}
				}
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, methodName);
				throw ex;
			}
			catch (SqlException ex)
			{
				TortaraException belvoraEx = new TortaraException(
					"",
					CLASS_NAME,
					methodName,
					ex);
				throw belvoraEx;
			}
			catch (Exception ex)
			{
				TortaraException belvoraEx = new TortaraException(
					"",
					CLASS_NAME,
					methodName,
					ex);
				throw belvoraEx;
			}
		}
		
		/// <summary>
		/// Splits pnlMain into two equal columns. pnlLeft is docked left, so only its width
		/// changes; pnlRight is placed by hand just past it and given pnlMain's height. With the
		/// designer's 762-pixel pnlMain each column is 381 wide, and odd widths lose a pixel to
		/// integer division.
		/// </summary>
		private void ResizeCriteriaPanel()
		{
			string methodName = "ResizeCriteriaPanel";
			
			try
			{
				pnlLeft.Width = pnlMain.Width/2;
				pnlRight.Location = new Point(pnlLeft.Location.X + pnlLeft.Width, pnlLeft.Location.Y);
				pnlRight.Width = pnlMain.Width/2;
				pnlRight.Height = pnlMain.Height;

			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, methodName);
				throw ex;
			}
			catch (SqlException ex)
			{
				TortaraException belvoraEx = new TortaraException(
					"",
					CLASS_NAME,
					methodName,
					ex);
				throw belvoraEx;
			}
			catch (Exception ex)
			{
				TortaraException belvoraEx = new TortaraException(
					"",
					CLASS_NAME,
					methodName,
					ex);
				throw belvoraEx;
			}
		}
		
		/// <summary>
		/// Each call makes ten new panels, each with a label. Panel height is a fifth of pnlLeft's
		/// height, e.g. 165 / 5 = 33, and each label is centred at y = (33 - 16) / 2 = 8.
		/// </summary>
		private void CreatePanels()
		{
			string methodName = "CreatePanels";
			
			try
			{
				ResizeCriteriaPanel();

				for(int i = 0; i < panelArray.Length; i++)
				{
					panelArray[i] = new NPanel();
					panelArray[i].CanGrowHorizontally = false;
					panelArray[i].CanGrowVertically = false;
					panelArray[i].FixedHeight = 0;
					panelArray[i].FixedWidth = 0;
					panelArray[i].HeightFactor = 1;
					// Dock = Top, set below, overrides this location, so the order in which the
					// panels are added decides where each one sits.
					panelArray[i].Location = new Point(0, pnlLeft.Height / 5 * (i % 5));
					panelArray[i].Name = "NPanel1";
					panelArray[i].Size = new Size(pnlLeft.Width, pnlLeft.Height / 5);
					panelArray[i].TabIndex = i;
					panelArray[i].WidthFactor = 1;
					panelArray[i].Dock = DockStyle.Top;

					labelArray[i] = new NLabel();
					labelArray[i].Location = new System.Drawing.Point(20, (panelArray[i].Height - lblHeight)/2);
					labelArray[i].Size = new System.Drawing.Size(lblWidth,lblHeight);					
					panelArray[i].Controls.Add(labelArray[i]);	
				}
				
				// Adds slots 9 down to 0, putting 0 to 4 in the left column and 5 to 9 in the
				// right; this add order decides how the Top-docked panels stack within each
				// column.
				for(int i = panelArray.Length -1; i >=0 ; i--)
				{
					if(i < 5)
					{
						pnlLeft.Controls.Add(panelArray[i]);
					}
					else
					{
						pnlRight.Controls.Add(panelArray[i]);
					}
					
				}
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, methodName);
				throw ex;
			}
			catch (SqlException ex)
			{
				TortaraException belvoraEx = new TortaraException(
					"",
					CLASS_NAME,
					methodName,
					ex);
				throw belvoraEx;
			}
			catch (Exception ex)
			{
				TortaraException belvoraEx = new TortaraException(
					"",
					CLASS_NAME,
					methodName,
					ex);
				throw belvoraEx;
			}
			
		}

		/// <summary>
		/// Reads the current control values into stored procedure arguments, one per parameter,
		/// choosing a conversion by control type and then by DataType. A slot that no branch
		/// assigns, such as one with an unlisted DataType, stays null.
		/// </summary>
		public object[] CreateStoredProcedureParam()
		{
			string methodName = "CreateStoredProcedureParam";
			
			try
			{
				//unmapped array to put params into
				object[] paramArray = new object[parameters.Count];
				
				//utility variables
				int j = 0;
				
				int i = 0;
				
				// Position i is filled from the parameter that IndexOf finds for the text of i, so
				// the array follows that lookup rather than collection order.
				for(i = 0; i < parameters.Count; i++)
				{
					//get the parameter from the collection
					j = parameters.IndexOf(i.ToString());
				
					if(parameters[j].ControlType.EndsWith("NStandardCombo"))
					{
						if(parameters[j].DataType == "int")
						{
							if(parameters[j].DisplayParameter)
							{
								// A displayed combo with nothing selected (null or DBNull) sends
								// DBNull; otherwise the selected value is converted to int.
								if ( parameters[j].DisplayParameter )
								{
									//Check for no value selected
									if (((NStandardCombo)controlArray[parameters[j].Location]).SelectedValue == null || ((NStandardCombo)controlArray[parameters[j].Location]).SelectedValue == System.DBNull.Value)
									{
										paramArray[i] = System.DBNull.Value;
									}
									else
									{
										paramArray[i] = Convert.ToInt32(((NStandardCombo)controlArray[parameters[j].Location]).SelectedValue);
									}
								}
								else
								{
									paramArray[i] = Convert.ToInt32(parameters[j].DefaultValue);
								}
							}
							else
							{
								// A combo parameter that is not displayed has no control to read,
								// so its slot is null.
								paramArray[i] = null;
							}
						}
						else if(parameters[j].DataType == "short")
						{
							if(parameters[j].DisplayParameter)
							{								
								// Convert.ToInt16 and Convert.ToSingle turn a null SelectedValue
								// into 0, so an empty short or float combo sends 0 rather than
								// null.
								if ( parameters[j].DisplayParameter )
									paramArray[i] = Convert.ToInt16(((NStandardCombo)controlArray[parameters[j].Location]).SelectedValue);
								else
									paramArray[i] = Convert.ToInt16(parameters[j].DefaultValue);
							}
							else
							{
								paramArray[i] = null;
							}
						}
						else if(parameters[j].DataType == "float")
						{
							if(parameters[j].DisplayParameter)
							{								
								if ( parameters[j].DisplayParameter )
									paramArray[i] = Convert.ToSingle(((NStandardCombo)controlArray[parameters[j].Location]).SelectedValue);
								else
									paramArray[i] = Convert.ToSingle(parameters[j].DefaultValue);
							}
							else
							{
								paramArray[i] = null;
							}
						}
						else if(parameters[j].DataType == "string")
						{
							if(parameters[j].DisplayParameter)
							{
								if ( parameters[j].DisplayParameter )
								{
									// For string combos, no selection sends null instead of
									// DBNull.
									if (((NStandardCombo)controlArray[parameters[j].Location]).SelectedValue == null || 
											((NStandardCombo)controlArray[parameters[j].Location]).SelectedValue == System.DBNull.Value)
									{
										paramArray[i] = null;
									}
									else
									{
										paramArray[i] = Convert.ToString(((NStandardCombo)controlArray[parameters[j].Location]).SelectedValue);
									}
								}
								else
								{
									paramArray[i] = Convert.ToString(parameters[j].DefaultValue);
								}
							}
							else
							{
								paramArray[i] = null;
							}
						}
					}
					else if(parameters[j].ControlType.EndsWith("NCheckBox"))
					{
						if(parameters[j].DisplayParameter)
						{
							// The checkbox's Checked state is sent when DefaultValue is not null;
							// a checkbox that is not displayed sends DBNull.
							if(parameters[j].DefaultValue != null)
							{
								paramArray[i] = Convert.ToBoolean(((NCheckBox)controlArray[parameters[j].Location]).Checked);
							}
							else
							{
								paramArray[i] = Convert.ToBoolean(parameters[j].DefaultValue);
							}
						}
						else
						{
							paramArray[i] = DBNull.Value;		
						}
					}
					//List Controls
					else if(parameters[j].ControlType.EndsWith("NListBox"))
					{
					}
					else if(parameters[j].ControlType.EndsWith("NCheckedListBox"))
					{
						string strValues = "";
						int count = 1;
						object[] validValues;
				
						//find out the number of selected items
						maxItems = ((NCheckedListBox)controlArray[parameters[j].Location]).CheckedItems.Count;
				
						//dimension array to hold selected values
						validValues = new object[((NCheckedListBox)controlArray[parameters[j].Location]).CheckedItems.Count];
				
						// No checked items sends DBNull. Otherwise a string parameter gets a
						// comma-separated list of the checked items' values, and any other data
						// type leaves the slot null.
						if(maxItems == 0)
						{
							paramArray[i] = DBNull.Value;
						}
						else if(parameters[j].DataType == "string") 
						{
							if(parameters[j].DisplayParameter)
							{								
								if ( parameters[j].DisplayParameter )
								{
									//get the data values
									((NCheckedListBox)controlArray[parameters[j].Location]).CheckedItems.CopyTo(validValues,0);
								
									//loop through the checked items
									foreach(object valid in validValues)
									{	
										//get the index of the value
										int index = ((NCheckedListBox)controlArray[parameters[j].Location]).Items.IndexOf(valid);
										
										//set the list value
										((NCheckedListBox)controlArray[parameters[j].Location]).SelectedIndex = index;
													
										// Each checked item is selected in turn so that
										// SelectedValue yields its value member. count marks the
										// last item so no trailing comma is added, e.g. values 4,
										// 7 and 9 give 4,7,9. The list's selection is left on the
										// last checked item.
										if(count == maxItems)
										{
											strValues +=  ((NCheckedListBox)controlArray[parameters[j].Location]).SelectedValue.ToString();
										}
										else
										{
											strValues += ((NCheckedListBox)controlArray[parameters[j].Location]).SelectedValue.ToString() + ",";
										}
														
										count++;
									}
								}
							}
							// A string parameter that is not displayed reaches this line with
							// strValues still empty and sends an empty string.
							paramArray[i] = strValues.ToString();
						}
					}
					else if(parameters[j].ControlType.EndsWith("NSimpleTextBox"))
					{
						if(parameters[j].DisplayParameter)
						{
							// Empty text is sent as null, while a text box that is not displayed
							// sends its default text.
							if(((NSimpleTextBox)controlArray[parameters[j].Location]).Text != "")
							{
								paramArray[i] = Convert.ToString(((NSimpleTextBox)controlArray[parameters[j].Location]).Text);
							}
							else
							{
								paramArray[i] = null;
							}
						}
						else
						{
							paramArray[i] = Convert.ToString(parameters[j].DefaultValue);		
						}
					}
					else if(parameters[j].ControlType.EndsWith("NNumericTextBox"))
					{
						if(parameters[j].DataType == "int")
						{
							if(parameters[j].DisplayParameter)
							{
								// An empty or non-numeric entry throws FormatException here, and
								// the caller receives it as a TortaraException.
								paramArray[i] = Convert.ToInt32(((NNumericTextBox)controlArray[parameters[j].Location]).Text);
							}
							else
							{
								// A hidden int parameter with an empty default sends DBNull; the
								// short and float defaults below have no such check, and an empty
								// default throws FormatException.
								if(parameters[j].DefaultValue.Length == 0)
								{
									paramArray[i] = System.DBNull.Value;
								}
								else
								{
									paramArray[i] = Convert.ToInt32(parameters[j].DefaultValue);
								}
							}
						}
						else if(parameters[j].DataType == "short")
						{
							if(parameters[j].DisplayParameter)
							{
								paramArray[i] = Convert.ToInt16(((NNumericTextBox)controlArray[parameters[j].Location]).Text);
							}
							else
							{
								paramArray[i] = Convert.ToInt16(parameters[j].DefaultValue);
							}
						}
						else if(parameters[j].DataType == "float")
						{
							if(parameters[j].DisplayParameter)
							{
								paramArray[i] = Convert.ToSingle(((NNumericTextBox)controlArray[parameters[j].Location]).Text);
							}
							else
							{
								paramArray[i] = Convert.ToSingle(parameters[j].DefaultValue);
							}
						}
					}
					else if(parameters[j].ControlType.EndsWith("NJanusCalendar"))
					{
						if(parameters[j].DisplayParameter)
						{
							// A date is sent only when the value's year is not 1800; otherwise,
							// and for calendars that are not displayed, the slot is null. The
							// value passes through its string form, which drops fractions of a
							// second.
							if ((((NJanusCalendar)controlArray[parameters[j].Location]).Value.ToString().Length > 0)
								&& (((NJanusCalendar)controlArray[parameters[j].Location]).Value.Year != 1800))
							{
								paramArray[i] = Convert.ToDateTime(((NJanusCalendar)controlArray[parameters[j].Location]).Value.ToString());
							}
							else
							{
								paramArray[i] = null;
							}
						}
						else
						{
							paramArray[i] = null;
						}
					}
				}
				
				return paramArray;
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, methodName);
				throw ex;
			}
			catch (SqlException ex)
			{
				TortaraException belvoraEx = new TortaraException(
					"",
					CLASS_NAME,
					methodName,
					ex);
				throw belvoraEx;
			}
			catch (Exception ex)
			{
				TortaraException belvoraEx = new TortaraException(
					"",
					CLASS_NAME,
					methodName,
					ex);
				throw belvoraEx;
			}
		}
#endregion Private Functions

#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases designer-managed components; base.Dispose disposes child controls,
			// including the panels built at run time inside pnlLeft and pnlRight.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// grpCriteria holds pnlMain, which fills it and holds the two columns. pnlLeft is docked
		/// left, while pnlRight has fixed bounds that ResizeCriteriaPanel recalculates. Layout is
		/// suspended while properties are set and resumed without an immediate layout pass.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpCriteria = new Tortara.Framework.Controls.NGroupBox();
			this.pnlMain = new Tortara.Framework.Controls.NPanel();
			this.pnlRight = new Tortara.Framework.Controls.NPanel();
			this.pnlLeft = new Tortara.Framework.Controls.NPanel();
			this.grpCriteria.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpCriteria
			// 
			this.grpCriteria.AssociatedLabel = null;
			this.grpCriteria.CanGrowHorizontally = false;
			this.grpCriteria.CanGrowVertically = false;
			this.grpCriteria.Controls.Add(this.pnlMain);
			this.grpCriteria.FixedHeight = 0;
			this.grpCriteria.FixedWidth = 0;
			this.grpCriteria.HeightFactor = 1;
			this.grpCriteria.Location = new System.Drawing.Point(3, 3);
			this.grpCriteria.Name = "grpCriteria";
			this.grpCriteria.Required = false;
			this.grpCriteria.Size = new System.Drawing.Size(768, 184);
			this.grpCriteria.TabIndex = 13;
			this.grpCriteria.TabStop = false;
			this.grpCriteria.Text = "Criteria";
			this.grpCriteria.WidthFactor = 1;
			// 
			// pnlMain
			// 
			this.pnlMain.BackColor = System.Drawing.Color.Transparent;
			this.pnlMain.CanGrowHorizontally = false;
			this.pnlMain.CanGrowVertically = false;
			this.pnlMain.Controls.Add(this.pnlRight);
			this.pnlMain.Controls.Add(this.pnlLeft);
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.FixedHeight = 0;
			this.pnlMain.FixedWidth = 0;
			this.pnlMain.HeightFactor = 1;
			this.pnlMain.Location = new System.Drawing.Point(3, 16);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(762, 165);
			this.pnlMain.TabIndex = 0;
			this.pnlMain.WidthFactor = 1;
			// 
			// pnlRight
			// 
			this.pnlRight.BackColor = System.Drawing.Color.Transparent;
			this.pnlRight.CanGrowHorizontally = false;
			this.pnlRight.CanGrowVertically = false;
			this.pnlRight.FixedHeight = 0;
			this.pnlRight.FixedWidth = 0;
			this.pnlRight.HeightFactor = 1;
			this.pnlRight.Location = new System.Drawing.Point(312, 0);
			this.pnlRight.Name = "pnlRight";
			this.pnlRight.Size = new System.Drawing.Size(448, 168);
			this.pnlRight.TabIndex = 1;
			this.pnlRight.WidthFactor = 1;
			// 
			// pnlLeft
			// 
			this.pnlLeft.BackColor = System.Drawing.Color.Transparent;
			this.pnlLeft.CanGrowHorizontally = false;
			this.pnlLeft.CanGrowVertically = false;
			this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLeft.FixedHeight = 0;
			this.pnlLeft.FixedWidth = 0;
			this.pnlLeft.HeightFactor = 1;
			this.pnlLeft.Location = new System.Drawing.Point(0, 0);
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.Size = new System.Drawing.Size(316, 165);
			this.pnlLeft.TabIndex = 0;
			this.pnlLeft.WidthFactor = 1;
			// 
			// SearchCriteria
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.grpCriteria);
			this.Name = "SearchCriteria";
			this.Size = new System.Drawing.Size(775, 194);
			this.grpCriteria.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
#endregion
	}
}
