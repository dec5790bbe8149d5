using System;
using System.Collections;
using System.Data;
using Microsoft.Data.SqlClient;
using System.Text;
using System.DirectoryServices.Protocols;
using System.IO;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.Remote.Client;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Cryptography;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using Microsoft.Win32;
using System.Threading.Tasks;
using System.Runtime.InteropServices;

namespace Tortara.Framework.Common
{
	/// <summary>
	/// Assortment of commonly used helper functions, etc...
	/// </summary>
	public class CommonMethods
	{
		[DllImport("user32.dll")]
		public static extern int ToAscii(int VirtualKey, int ScanCode, byte[] lpKeyState, ref uint lpChar, int uFlags);

		[DllImport("user32.dll")]
		public static extern int GetKeyboardState(byte[] lpKeyState);



		// Constants
		private static bool requiredFieldIsNull = false;
		private static string CLASS_NAME = "CommonMethods";

		/// <summary>
		/// Default Constructor
		/// </summary>
		private CommonMethods()
		{ }

		/// <summary>
		/// Truncates THe decimal places
		/// </summary>
		/// <param name="value"></param>
		/// <param name="decimalPlaces"></param>
		/// <returns></returns>
		public static decimal TruncateDecimal(decimal value, int decimalPlaces)
		{
			// Cuts toward zero, never rounds. For 3.14159 with 2 places: whole 3, remainder
			// 0.14159, times 100 is 14.159, truncated to 14, divided back gives 0.14, so 3.14. For
			// -3.149 the remainder is -0.149 and the result is -3.14.
			decimal WholePart = Math.Truncate(value);
			decimal Remainder = value - WholePart;
			// Math.Pow works in double, so a large decimalPlaces makes this cast throw
			// OverflowException, which the catch wraps.
			decimal temp = (decimal)Math.Pow(10, decimalPlaces);
			decimal Denominator = (decimal)(Math.Truncate(Remainder * temp) / temp);
			return WholePart + Denominator;
		}

		/// <summary> 
		/// This function will write a message to the file specified with the current date/time 
		/// </summary> 
		/// <param name="fileName">a complete path to the file</param> 
		/// <param name="text">the text to place in the file</param> 
		public static void WriteToFile(string fileName, string text)
		{
			string THIS_METHOD_NAME = "WriteToFile";
			try
			{
				// The true argument opens in append mode, so each call adds one time-stamped line
				// and creates the file if it is absent.
				using (StreamWriter writer = new StreamWriter(fileName, true))
				{
					writer.Write(DateTime.Now);
					writer.Write(": ");
					writer.WriteLine(text);
				}
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, THIS_METHOD_NAME);
				throw exp;
			}
			catch (SqlException exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
			catch (Exception exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
		}//End WriteToFile()


		/// <summary>
		/// Common method to create param object
		/// </summary>
		/// <param name="bindableDBParameter"></param>
		/// <param name="parameterType"></param>
		/// <param name="parameterSize"></param>
		/// <param name="columnDBName"></param>
		/// <param name="parameterDirection"></param>
		/// <param name="parameterValue"></param>
		/// <returns></returns>
		public static SQLParameters CreateParamObject(string bindableDBParameter, SqlDbType parameterType, int parameterSize, string columnDBName, ParameterDirection parameterDirection, object parameterValue)
		{
			String THIS_METHOD_NAME = "CreateParamObject()";
			// Copies the arguments into a new SQLParameters and does nothing else. Nothing is
			// checked, so null names or values pass straight through.
			SQLParameters sqlParamObject = new SQLParameters();

			try
			{
				sqlParamObject.parameterName = bindableDBParameter;
				sqlParamObject.parameterType = parameterType;
				sqlParamObject.parameterSize = parameterSize;
				sqlParamObject.columnName = columnDBName;
				sqlParamObject.parameterDirection = parameterDirection;
				sqlParamObject.paramValue = parameterValue;
				return sqlParamObject;
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, THIS_METHOD_NAME);
				throw exp;
			}
			catch (SqlException exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
			catch (Exception exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
		}

		/// <summary>
		/// Create the new Param object
		/// </summary>
		/// <param name="bindableDBParameter"></param>
		/// <param name="parameterType"></param>
		/// <param name="parameterSize"></param>
		/// <param name="parameterDirection"></param>
		/// <param name="parameterValue"></param>
		/// <returns></returns>
		public static SQLParameters CreateParamObject(string bindableDBParameter, SqlDbType parameterType, int parameterSize, ParameterDirection parameterDirection, object parameterValue)
		{
			String THIS_METHOD_NAME = "CreateParamObject()";

			try
			{
				// Passes an empty column name rather than null to the full overload.
				return CreateParamObject(bindableDBParameter, parameterType, parameterSize, "", parameterDirection, parameterValue);
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, THIS_METHOD_NAME);
				throw exp;
			}
			catch (SqlException exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
			catch (Exception exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
		}

		/// <summary>
		/// Create Parameter Object without value.
		/// </summary>
		/// <param name="bindableDBParameter"></param>
		/// <param name="parameterType"></param>
		/// <param name="parameterSize"></param>
		/// <param name="columnDBName"></param>
		/// <param name="parameterDirection"></param>
		/// <returns></returns>
		public static SQLParameters CreateParamObject(string bindableDBParameter, SqlDbType parameterType, int parameterSize, string columnDBName, ParameterDirection parameterDirection)
		{
			string THIS_METHOD_NAME = "CreateParamObject()";
			try
			{
				// Passes a null value, so the parameter starts with no value.
				return CreateParamObject(bindableDBParameter, parameterType, parameterSize, columnDBName, parameterDirection, null);
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, THIS_METHOD_NAME);
				throw exp;
			}
			catch (SqlException exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
			catch (Exception exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
		}

		/// <summary>
		/// AddParameterToArrayList()
		/// Ojbective: This function allows For adding paramters to the 
		///		given array list
		/// </summary>
		public static ArrayList AddParameterToArrayList(ArrayList arrayList, string parameterName,
			SqlDbType sqlDbType, int size, ParameterDirection parameterDirection,
			string sourceColumnName, object parameterValue)
		{
			string THIS_METHOD_NAME = "AddParameterToArrayList()";
			// Adds to the caller's list and returns that same list, not a copy, so calls can be
			// chained.
			SQLParameters sqlParamObject = new SQLParameters();


			try
			{
				// Set Parameter name - @OrderID, for instance
				sqlParamObject.parameterName = parameterName;

				// Set Data Type - varchar, for instance
				sqlParamObject.parameterType = sqlDbType;

				// Set size - maximum size of parameter
				sqlParamObject.parameterSize = size;

				// Set source column name - For inserts and updates
				sqlParamObject.columnName = sourceColumnName;

				// Set direction - Input, defaults to input
				sqlParamObject.parameterDirection = parameterDirection;

				// Set value - Null, defaults to null
				sqlParamObject.paramValue = parameterValue;

				// Add this object to the list
				arrayList.Add(sqlParamObject);

				// Return the new array list
				return arrayList;
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push("Common", THIS_METHOD_NAME);
				throw exp;
			}
			catch (SqlException exp)
			{
				TortaraException applicationexp = new TortaraException("",
					"Common", THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
			catch (Exception exp)
			{
				TortaraException applicationexp = new TortaraException("",
					"Common", THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
		}

		/// <summary>
		/// Create parameter object without parameter value.
		/// </summary>
		/// <param name="arrayList"></param>
		/// <param name="parameterName"></param>
		/// <param name="sqlDbType"></param>
		/// <param name="size"></param>
		/// <param name="parameterDirection"></param>
		/// <param name="sourceColumnName"></param>
		/// <returns></returns>
		public static ArrayList AddParameterToArrayList(ArrayList arrayList, string parameterName,
			SqlDbType sqlDbType, int size, ParameterDirection parameterDirection,
			string sourceColumnName)
		{
			string THIS_METHOD_NAME = "AddParameterToArrayList()";
			try
			{
				// Passes a null value to the full overload.
				return AddParameterToArrayList(arrayList
					, parameterName
					, sqlDbType
					, size
					, parameterDirection
					, sourceColumnName
					, null);
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push("Common", THIS_METHOD_NAME);
				throw exp;
			}
			catch (SqlException exp)
			{
				TortaraException applicationexp = new TortaraException("",
					"Common", THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
			catch (Exception exp)
			{
				TortaraException applicationexp = new TortaraException("",
					"Common", THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
		}

		/// <summary>
		/// This function takes an instance of a SqlParameter class and returns an ARrayList object, populated with
		/// ParameterClass objects.
		/// This was written to prevent the need to program your data access helpers, etc... specifically to the 
		/// ParameterClass wrapper code.
		/// </summary>
		/// <param name="sqlParameters"></param>
		public static ArrayList SqlParametersToArrayList(SqlParameter[] sqlParameters)
		{
			String THIS_METHOD_NAME = "SqlParametersToArrayList(SqlParameter[])";

			ArrayList newArrayList = new ArrayList();

			SQLParameters sqlParamObject = new SQLParameters();

			// For proper operation, the row must be fully instantiated. 
			try
			{
				// Runs to the upper bound inclusive, so an empty array gives an empty list. A null
				// array throws, and the catch wraps it.
				for (int i = 0; i <= sqlParameters.GetUpperBound(0); i++)
				{
					// A new SQLParameters is made on every pass. Reusing one object would leave
					// every entry in the list pointing at the last parameter's values.
					sqlParamObject = new SQLParameters();
					sqlParamObject.parameterName = sqlParameters[i].ParameterName;
					sqlParamObject.parameterType = sqlParameters[i].SqlDbType;
					sqlParamObject.parameterSize = sqlParameters[i].Size;
					sqlParamObject.columnName = sqlParameters[i].SourceColumn;
					sqlParamObject.parameterDirection = sqlParameters[i].Direction;
					sqlParamObject.paramValue = sqlParameters[i].Value;
					newArrayList.Add(sqlParamObject);
				}
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push("Common", THIS_METHOD_NAME);
				throw exp;
			}
			catch (SqlException exp)
			{
				TortaraException applicationexp = new TortaraException("",
					"Common", THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
			catch (Exception exp)
			{
				TortaraException applicationexp = new TortaraException("",
					"Common", THIS_METHOD_NAME, exp);
				throw applicationexp;
			}

			return newArrayList;

		}

		/// <summary>
		/// Is the passed date in the future
		/// </summary>
		/// <param name="pdteDate">Action Date</param>
		/// <param name="pdteStartDate">Base Date to check against</param>
		/// <param name="bIncludeToday">Whether thereturn value should include the Base Date to check against</param>
		/// <returns>True if the action date is after the base date</returns>
		public static bool IsDateInFuture(string pdteDate, string pdteStartDate, bool bIncludeToday)
		{
			string THIS_METHOD_NAME = "IsDateInFuture";
			try
			{
				// An empty action date is never in the future. A null one throws and is wrapped.
				if (pdteDate.Length == 0)
				{
					return false;
				}

				string lstrActDate;
				string lstrBaseDate;

				// Format Action Date
				lstrActDate = (Convert.ToDateTime(pdteDate).ToShortDateString());

				// Format Base Date
				if (pdteStartDate.Length > 0)
				{
					lstrBaseDate = (Convert.ToDateTime(pdteStartDate).ToShortDateString());
				}
				else
				{
					// If no Base Date was supplied then default to current date.
					lstrBaseDate = DateTime.Today.ToShortDateString();
				}

				// Create Date objects out of them and do a compare.
				if (Convert.ToDateTime(lstrActDate).CompareTo(Convert.ToDateTime(lstrBaseDate)) > 0)
				{
					return true;
				}
				else if ((bIncludeToday) && (lstrActDate.ToString() == lstrBaseDate.ToString()))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, THIS_METHOD_NAME);
				throw exp;
			}
			catch (SqlException exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
			catch (Exception exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}

		} // IsDateInFuture()

		/// <summary>
		/// Is the passed date in the future
		/// </summary>
		/// <param name="pdteDate">Action Date</param>
		/// <param name="pdteStartDate">:Base Date to check against</param>
		/// <param name="bIncludeToday">Whether thereturn value should include the Base Date to check against</param>
		/// <param name="serverName"></param>
		/// <returns>True if the action date is after the base date</returns>
		public static bool IsDateInFuture(string pdteDate, string pdteStartDate, bool bIncludeToday, string serverName)
		{
			string THIS_METHOD_NAME = "IsDateInFuture";
			try
			{
				if (pdteDate.Length == 0)
				{
					return false;
				}

				string lstrActDate;
				string lstrBaseDate;

				// Format Action Date
				lstrActDate = (Convert.ToDateTime(pdteDate).ToShortDateString());

				// Format Base Date
				if (pdteStartDate.Length > 0)
				{
					lstrBaseDate = (Convert.ToDateTime(pdteStartDate).ToShortDateString());
				}
				else
				{
					// If no Base Date was supplied then default to current date.
					lstrBaseDate = GetSystemDate(serverName).ToShortDateString();
				}

				// Create Date objects out of them and do a compare.
				if (Convert.ToDateTime(lstrActDate).CompareTo(Convert.ToDateTime(lstrBaseDate)) > 0)
				{
					return true;
				}
				else if ((bIncludeToday) && (lstrActDate.ToString() == lstrBaseDate.ToString()))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, THIS_METHOD_NAME);
				throw exp;
			}
			catch (SqlException exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
			catch (Exception exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}

		} // IsDateInFuture()

		/// <summary>
		/// Returns the printer's name the calling workstation is configured to use by
		/// default. Applies only to the given printer TYPE.
		/// </summary>
		/// <param name="type">Printer Type</param>
		/// <param name="workstationID">Machine/User ID</param>
		/// <param name="server">Database Info</param>
		/// <returns>Printer Name</returns>
		[System.Obsolete("This method is Obsolete. Use overloaded app.Printers.GetDefaultPrinter() methods instead. Talk with Dana Morgan if you have questions.", true)]
		public static string GetDefaultPrinter(int type, string workstationID,
			string server)
		{
			String THIS_METHOD_NAME = "GetDefaultPrinter()";

			try
			{
				DataSet myPrinters = new DataSet();

				object[] parameters = new object[2];
				parameters[0] = type;
				parameters[1] = workstationID;

				// Task.Run plus .Result blocks the caller until the remote call finishes. A
				// failure arrives as an AggregateException and lands in the general catch.
				Task<DataSet> result = Task.Run<DataSet>(() => RemoteDataAccessServiceWrapper.GetData("retrieve_printers_p", false, parameters));
				// Expects at least one row and reads the fourth column as the printer name.
				return result.Result.Tables[0].Rows[0].ItemArray[3].ToString();
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, THIS_METHOD_NAME);
				throw exp;
			}
			catch (SqlException exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
			catch (Exception exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
		} // GetDefaultPrinter()

		/// <summary>
		///	Returns the system date
		/// </summary>
		/// <param name="serverName">Database Info</param>
		/// <returns>DateTime</returns>
		public static DateTime GetSystemDate(string serverName)
		{
			String THIS_METHOD_NAME = "GetSystemDate";

			try
			{
				DataSet myResults = new DataSet();

				Task<DataSet> result = Task.Run<DataSet>(() => RemoteDataAccessServiceWrapper.GetData("retrive_system_date", false));
				// The first column of the first row of the first table must hold a value that
				// converts to DateTime. An empty result throws, and the catch wraps it.
				return Convert.ToDateTime(result.Result.Tables[0].Rows[0][0]);
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, THIS_METHOD_NAME);
				throw exp;
			}
			catch (SqlException exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
			catch (Exception exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
		}// GetSystemDate()


		/// <summary>
		/// This method returns the date in short date format.
		/// </summary>
		/// <param name="date">Date</param>
		/// <returns>Formatted date</returns>
		public static string GetFormatedDate(DateTime date)
		{
			string THIS_METHOD_NAME = "GetFormatedDate";

			try
			{
				return date.ToShortDateString();
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, THIS_METHOD_NAME);
				throw exp;
			}
			catch (SqlException exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
			catch (Exception exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
		}

		/// <summary>
		/// Removes the currency formating from the string value and returns only the numeric value.
		/// </summary>
		/// <param name="value">Monetary Value</param>
		/// <returns>double monetary value</returns>
		public static double RemoveCurrencyFormating(string value)
		{
			string THIS_METHOD_NAME = "RemoveCurrencyFormating";

			try
			{
				double fValue = 0;

				// Takes "(" followed by the current culture's currency symbol as a negative
				// amount. With "$" as the symbol, "($12.50)" becomes "12.50", then -12.5.
				if (value.StartsWith("(" + System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol))
				{
					value = value.TrimStart(("(" + System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol).ToCharArray(0, 2));
					value = value.Trim(")".ToCharArray());
					fValue = (-1) * Convert.ToDouble(value);
				}
				else
				{
					// Only the first character of the currency symbol is stripped. "$1,234.5"
					// becomes 1234.5 under a culture whose group separator is ",".
					value = value.TrimStart(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol.ToCharArray(0, 1));
					fValue = Convert.ToDouble(value);
				}
				return fValue;
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, THIS_METHOD_NAME);
				throw exp;
			}
			catch (SqlException exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
			catch (Exception exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}

		}

		/// <summary>
		/// Gets the text from the string value
		/// </summary>
		/// <param name="s">String value containing currency formatting</param>
		/// <param name="result">Numeric string value</param>
		/// <returns>True if successful; False if failed</returns>
		public static bool TryRemoveCurrencyFormatting(string s, out decimal result)
		{
			string THIS_METHOD_NAME = "TryRemoveCurrencyFormatting";
			try
			{
				// Same prefix rules as RemoveCurrencyFormating. A parse failure returns false
				// instead of throwing, but a null s still throws and is wrapped.
				if (s.StartsWith("(" + System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol))
				{
					s = s.TrimStart(("(" + System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol).ToCharArray(0, 2));
					s = s.Trim(")".ToCharArray());
					if (decimal.TryParse(s, out result))
					{
						result *= -1;
						return true;
					}
					return false;
				}

				s = s.TrimStart(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol.ToCharArray(0, 1));
				return decimal.TryParse(s, out result);
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, THIS_METHOD_NAME);
				throw exp;
			}
			catch (SqlException exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
			catch (Exception exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
		}


		/// <summary>
		/// Formats the passed parameter and sends you back a value with currency formatting.
		/// The user can then use it for display.
		/// </summary>
		/// <param name="amount">Unformatted Value</param>
		/// <returns>Formatted monetary value</returns>
		public static string FormatCurrencyString(double amount)
		{
			string THIS_METHOD_NAME = "FormatCurrencyString";
			try
			{
				// Uses the default double formatting, so a value printed in exponent form, or a
				// culture whose decimal separator is not ".", skips the padding below.
				string formattedString = amount.ToString();
				// Negatives go in parentheses with no minus sign. -5 becomes "(" + symbol +
				// "5.00)", and -5.5 becomes "(" + symbol + "5.50)".
				if (amount < 0)
				{
					int indexDot = formattedString.IndexOf(".", 0, formattedString.Length);
					formattedString = formattedString.Replace("-", "");
					formattedString = "(" + System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol + formattedString;
					if (indexDot < 0)
					{
						formattedString += ".00)";
					}
					else
					{
						// Length minus the last dot's index is 2 when exactly one digit follows
						// the dot, so one zero is added. Two or more digits are left as they are.
						if ((formattedString.Length - formattedString.LastIndexOf('.')) <= 2)
						{
							formattedString += "0)";
						}
						else
							formattedString += ")";
					}
				}
				else
				{
					// Positives get the symbol in front. 12.5 becomes symbol + "12.50", and 7
					// becomes symbol + "7.00".
					int indexDot = formattedString.IndexOf(".", 0, formattedString.Length);
					formattedString = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol + formattedString;
					if (indexDot <= 0)
					{
						formattedString += ".00";
					}
					else
					{
						if ((formattedString.Length - formattedString.LastIndexOf('.')) <= 2)
						{
							formattedString += "0";
						}
					}
				}

				return formattedString;
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, THIS_METHOD_NAME);
				throw exp;
			}
			catch (SqlException exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
			catch (Exception exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
		}//end of FormatCurrencyString()


		/// <summary>
		/// Similar to the string split function.
		/// </summary>
		/// <param name="theString">String</param>
		/// <param name="delim">Delimiter</param>
		/// <param name="index">Index</param>
		/// <returns>Parsed string</returns>
		public static string ParseString(string theString, string delim, int index)
		{
			String THIS_METHOD_NAME = "ParseString";

			try
			{
				// Returns the index-th token, counting from 1. Only the first character of delim
				// is used as the separator.
				char[] chStr = theString.ToCharArray();
				char[] chDelim = delim.ToCharArray();

				int iLength = chStr.GetLength(0);
				int curToken = 0;
				int tokStart = 0;

				int oldStart = 0;

				// For "a,b,c" with index 2: the comma at position 1 moves tokStart to 2, the comma
				// at position 3 moves it to 4 and ends the loop, and oldStart is 2, so the
				// substring (2, 1) gives "b".
				for (int i = 0; curToken < index && i < iLength; i++)
				{
					oldStart = tokStart;
					if (chStr[i] == chDelim[0])
					{
						curToken++;
						tokStart = i + 1;
					}

					// The end of the text counts as a closing separator. tokStart is set one past
					// the length so the "- 1" below still yields the last token. "a,b,c" with
					// index 3 gives "c".
					if (i == iLength - 1)
					{
						curToken++;
						tokStart = iLength + 1;
					}

				}

				// An index of 0 or less, or an empty delim or text, leads to a bad substring
				// length or index. The resulting exception is wrapped.
				return theString.Substring(oldStart, tokStart - oldStart - 1);
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, THIS_METHOD_NAME);
				throw exp;
			}
			catch (SqlException exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
			catch (Exception exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
		}


		/// <summary>
		/// Used for counting the number of delimited strings in a sentence.
		/// </summary>
		/// <param name="theString">String Value</param>
		/// <param name="delim">Delimiter</param>
		/// <returns>Number of strings in a sentence</returns>
		public static int stringCount(string theString, char delim)
		{
			string THIS_METHOD_NAME = "stringCount";

			try
			{
				int iCount = 0;
				foreach (char c in theString.ToCharArray())
				{
					if (c == delim)
						iCount++;
				}

				// The count is separators plus one, so an empty string gives 1 and "a,b" gives 2.
				iCount = iCount + 1;

				return iCount;
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, THIS_METHOD_NAME);
				throw exp;
			}
			catch (SqlException exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
			catch (Exception exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
		}

		/// <summary>
		/// Checks whether the given text can be parsed as a date.
		/// </summary>
		/// <param name="date">Date text</param>
		/// <returns>True if the text is a date</returns>
		public static bool IsDate(string date)
		{
			bool isDate = false;
			try
			{
				// Null gives false. Only a FormatException is caught here.
				if (date != null)
				{
					DateTime.Parse(date);
					isDate = true;
				}
			}
			catch (FormatException)
			{
			}
			return isDate;
		}

		/// <summary>
		/// Checks whether the given value can be converted to an integer.
		/// </summary>
		/// <param name="value">Value</param>
		/// <returns>True if the value is numeric</returns>
		public static bool IsNumeric(object value)
		{
			bool isNumeric = false;
			try
			{
				// Convert.ToInt32 returns 0 for null, so null counts as numeric. A double such as
				// 12.7 is rounded and passes, while the string "12.7" fails.
				Convert.ToInt32(value);
				isNumeric = true;
			}
			catch
			{
			}
			return isNumeric;
		}

		/// <summary>
		/// The control characters a barcode scanner wraps a scan in: 2 opens it, 3 ends it.
		/// </summary>
		public enum AsciiReturnValues
		{
			StartOfTransmission = 2,
			EndOfTransmission = 3
		}

		/// <summary>
		/// Returns the ASCII value of the first character of the given text.
		/// </summary>
		/// <param name="character">Character</param>
		/// <returns>ASCII value</returns>
		public static int GetAsciiValue(string character)
		{
			string THIS_METHOD_NAME = "GetAsciiValue";
			try
			{
				// Characters outside ASCII encode as '?', so they return 63. An empty string
				// throws on [0], and the catch wraps it.
				return Convert.ToInt32(Encoding.ASCII.GetBytes(character)[0]);
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, THIS_METHOD_NAME);
				throw exp;
			}
			catch (SqlException exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
			catch (Exception exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
		}


		/// <summary>
		/// Supresses Grid Rows
		/// </summary>
		/// <param name="data">data</param>
		/// <param name="tableNumber">table number</param>
		/// <param name="columnNumToSuppress">column number to suppress</param>
		/// <param name="suppressDirection">suppress direction</param>
		public static void SuppressGridRows(DataSet data, int tableNumber, int columnNumToSuppress, int suppressDirection)
		{
			string THIS_METHOD_NAME = "SuppressGridRows";
			try
			{
				int i;
				object currentValue = new Object();

				// Needs at least one row. An empty table throws here, and the catch wraps it.
				currentValue = data.Tables[tableNumber].Rows[0][columnNumToSuppress];

				// Direction 1 walks top-down and keeps the first of each run. Direction 2 walks
				// bottom-up and keeps the last. Any other value changes nothing.
				if (suppressDirection == 1)
				{
					data.BeginInit();
					for (i = 1; i < data.Tables[tableNumber].Rows.Count; i++)
					{
						// Values are compared as strings against the last value kept, not the one
						// just before. Top-down, A, A, B, A becomes A, null, B, A.
						if (data.Tables[tableNumber].Rows[i][columnNumToSuppress].ToString() == currentValue.ToString())
						{
							data.Tables[tableNumber].Rows[i][columnNumToSuppress] = DBNull.Value;
						}
						else
						{
							// Cells already set to DBNull are never the reference value, because
							// only unequal cells become the reference.
							currentValue = data.Tables[tableNumber].Rows[i][columnNumToSuppress];
						}
					}
					data.EndInit();
				}
				else if (suppressDirection == 2)
				{
					data.BeginInit();
					currentValue = data.Tables[tableNumber].Rows[data.Tables[tableNumber].Rows.Count - 1][columnNumToSuppress];

					//loop through the grid
					for (i = data.Tables[tableNumber].Rows.Count - 2; i > -1; i--)
					{
						if (data.Tables[tableNumber].Rows[i][columnNumToSuppress].ToString() == currentValue.ToString())
						{
							data.Tables[tableNumber].Rows[i][columnNumToSuppress] = DBNull.Value;
						}
						else
						{
							currentValue = data.Tables[tableNumber].Rows[i][columnNumToSuppress];
						}
					}
					data.EndInit();
				}
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, THIS_METHOD_NAME);
				throw exp;
			}
			catch (SqlException exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
			catch (Exception exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
		}//end of SuppressGridRows()

		/// <summary>
		/// Gets the appropriate text
		/// </summary>
		/// <param name="serverName">Server Name</param>
		/// <returns>server text</returns>
		public static string GetServerShortName(string serverName)
		{
			String THIS_METHOD_NAME = "GetServerShortName()";
			try
			{
				int index = 0;
				int count = 0;
				// The scheme and host: the text before the third '/' ("http://host/app" gives
				// "http://host"); a server named without a path ("http://host:port") is its own.
				string result = serverName;

				for (index = 0; index < serverName.Length; index++)
				{
					if (serverName[index] == '/')
					{
						count++;

						if (count == 3)
						{
							result = serverName.Substring(0, index);
						}
					}
				}
				return result;
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, THIS_METHOD_NAME);
				throw exp;
			}
			catch (SqlException exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
			catch (Exception exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
		}

		/// <summary>
		/// Returns text in rtf
		/// </summary>
		/// <param name="text">Text</param>
		/// <returns>True or false</returns>
		public static bool IsTextInRtfFormat(string text)
		{
			string THIS_METHOD_NAME = "IsTextInRtfFormat";
			try
			{
				// Checks only this exact prefix and is case-sensitive. A null text throws and is
				// wrapped.
				if (text.StartsWith("{\\rtf1\\"))
				{
					return true;
				}
				return false;
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, THIS_METHOD_NAME);
				throw exp;
			}
			catch (SqlException exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
			catch (Exception exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
		}

		//***********************************************
		//	GetClientDisplayId(long plClientId)
		//	Retrieves the given value from the database.
		//***********************************************
		public static string GetClientDisplayId(string remoteServer, long plClientId)
		{
			string THIS_METHOD_NAME = "GetClientDisplayId";

			String sClientDisplayID = null;

			try
			{
				// The array order must match the procedure's parameters. The empty string fills
				// the output slot, and position 1 is read back.
				Task<NetSqlParameterCollection> result = Task.Run<NetSqlParameterCollection>(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("common_retrieve_client_display_id_p", new object[] { plClientId, "" }));
				sClientDisplayID = result.Result[1].Value.ToString();
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, THIS_METHOD_NAME);
				throw exp;
			}
			catch (SqlException exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
			catch (Exception exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}

			return sClientDisplayID;

		}//End of method GetClientDisplayId()

		//***********************************************
		//	GetActiveClientIdActual
		//***********************************************
		public static long GetActiveClientIdActual(string remoteServer, string psClientId, bool pbIncludeInactive)
		{
			string THIS_METHOD_NAME = "GetActiveClientIdActual";

			try
			{
				// Position 2 is the output slot, filled with 0 here. A DBNull result means no
				// match and returns 0.
				Task<NetSqlParameterCollection> result = Task.Run<NetSqlParameterCollection>(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("common_retrieve_client_id_actual_p", new object[] { psClientId, pbIncludeInactive, 0 }));
				if (result.Result[2].Value != System.DBNull.Value)
				{
					return long.Parse((result.Result[2].Value.ToString()));
				}
				return 0;
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, THIS_METHOD_NAME);
				throw exp;
			}
			catch (SqlException exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
			catch (Exception exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}

		}//End of method GetActiveClientIdActual()

		//***********************************************
		//	GetUserIdActual
		//***********************************************
		public static long GetUserIdActual(string remoteServer, string psUserId)
		{
			string THIS_METHOD_NAME = "GetUserIdActual";

			try
			{
				// Position 1 is the output slot. A DBNull result returns 0.
				Task<NetSqlParameterCollection> result = Task.Run<NetSqlParameterCollection>(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("common_retrieve_user_id_actual_p", new object[] { psUserId, 0 }));
				if (result.Result[1].Value != System.DBNull.Value)
				{
					return long.Parse((result.Result[1].Value.ToString()));
				}
				return 0;
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, THIS_METHOD_NAME);
				throw exp;
			}
			catch (SqlException exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
			catch (Exception exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}

		}//End of GetUserIdActual()

		//***********************************************
		//	GetUserDisplayIDFromActualID
		//***********************************************
		public static string GetUserDisplayIDFromActualID(string remoteServer, int ID)
		{
			string THIS_METHOD_NAME = "GetUserDisplayIDFromActualID";

			try
			{
				string result = "";

				// Needs at least one row. An empty first cell returns the placeholder text below
				// instead of an empty string.
				result = Task.Run<DataSet>(() => RemoteDataAccessServiceWrapper.GetData("common_retrieve_user_display_id_actual_p", false, new object[] { ID })).Result.Tables[0].Rows[0][0].ToStringOrEmpty();
				if (result.Length == 0)
				{
					return "<Invalid User ID>";
				}
				return result;
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, THIS_METHOD_NAME);
				throw exp;
			}
			catch (SqlException exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
			catch (Exception exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}

		}//End of method GetUserDisplayIDFromActualID()

		/// <summary>
		/// Function to return ascii value of a virtual key.
		/// </summary>
		/// <param name="iKeyCode"></param>
		/// <param name="iFlags"></param>
		/// <returns></returns>
		public static char GetASCIIValueFromVirtualKey(int iKeyCode, int iFlags)
		{
			String THIS_METHOD_NAME = "GetASCIIValueFromVirtualKey";

			try
			{
				try
				{
					UInt32 returnVal = 0;
					// ToAscii expects a 256-byte state array, one byte per virtual key. It is
					// filled from the calling thread's current keyboard state.
					byte[] keys = new byte[256];

					GetKeyboardState(keys);

					// The return code is ignored. When the key gives no character, returnVal stays
					// 0 and '\0' is returned.
					ToAscii(iKeyCode, iFlags, keys, ref returnVal, 0);
					return (char)returnVal;
				}
				catch (TortaraException exp)
				{
					exp.CallStack.Push(CLASS_NAME, THIS_METHOD_NAME);
					throw exp;
				}
				catch (SqlException exp)
				{
					TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
					throw applicationexp;
				}
				catch (Exception exp)
				{
					TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
					throw applicationexp;
				}
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, THIS_METHOD_NAME);
				throw exp;
			}
			catch (SqlException exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
			catch (Exception exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
		}

		//***********************************************
		//	GetApplicationUserID()
		/// <summary>
		/// Returns the Application User ID based on environment 
		/// database and User ID
		/// </summary>
		/// <param name="remoteServer"></param>
		/// <param name="UserID"></param>
		/// <param name="applicationID"></param>
		/// <returns></returns>
		//***********************************************
		public static string GetApplicationUserID(string remoteServer, int UserID, int applicationID)
		{
			DataSet myResults = null;
			string THIS_METHOD_NAME = "GetApplicationID()";

			try
			{
				string appUserID = "";

				myResults = Task.Run<DataSet>(() => RemoteDataAccessServiceWrapper.GetData("common_application_user_id_retrieve_p", false, new object[] { UserID, applicationID })).Result;

				if (myResults != null)
				{
					// No rows returns an empty string rather than throwing. A missing
					// "application_user_id" column still throws.
					if (myResults.Tables[0].Rows.Count > 0)
					{
						appUserID = myResults.Tables[0].Rows[0]["application_user_id"].ToString();
					}
					else
					{
						appUserID = "";
					}
				}
				else
				{
					appUserID = "";
				}

				return appUserID;
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push("Common", THIS_METHOD_NAME);
				throw exp;
			}
			catch (SqlException exp)
			{
				TortaraException applicationexp = new TortaraException("",
					"Common", THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
			catch (Exception exp)
			{
				TortaraException applicationexp = new TortaraException("",
					"Common", THIS_METHOD_NAME, exp);
				throw applicationexp;
			}

		}//End of GetApplicationUserID()


		//***********************************************
		//	GetApplicationPassword()
		/// <summary>
		/// Returns the Application Password based on environment 
		/// database and User ID
		/// </summary>
		/// <returns></returns>
		//***********************************************
		public static string GetApplicationPassword(string remoteServer, int UserID, int applicationID)
		{
			DataSet myResults = null;
			string THIS_METHOD_NAME = "GetApplicationID()";

			try
			{
				string appPassword = "";

				myResults = Task.Run<DataSet>(() => RemoteDataAccessServiceWrapper.GetData("common_application_password_retrieve_p", false, new object[] { UserID, applicationID })).Result;

				if (myResults != null)
				{
					if (myResults.Tables[0].Rows.Count > 0)
					{
						// The stored password is decrypted with a key fetched from remoteServer. A
						// key or text that does not match throws and is wrapped.
						appPassword = CryptoService.Decrypt(RemoteServices.GetEncryptionKey(remoteServer),
							myResults.Tables[0].Rows[0]["application_password"].ToString());
					}
					else
					{
						appPassword = "";
					}
				}
				else
				{
					appPassword = "";
				}

				return appPassword;
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push("Common", THIS_METHOD_NAME);
				throw exp;
			}
			catch (SqlException exp)
			{
				TortaraException applicationexp = new TortaraException("",
					"Common", THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
			catch (Exception exp)
			{
				TortaraException applicationexp = new TortaraException("",
					"Common", THIS_METHOD_NAME, exp);
				throw applicationexp;
			}

		}//End of GetApplicationPassword()

		/// <summary>
		/// Computes for the difference between 2 dates.
		/// </summary>
		/// <param name="StartDate"></param>
		/// <param name="EndDate"></param>
		/// <param name="diff"></param>
		/// <returns></returns>
		public static double DateDiff(DateTime StartDate, DateTime EndDate, string diff)
		{
			string THIS_METHOD_NAME = "DateDiff()";
			try
			{
				// Negative when EndDate is before StartDate. "h", "m", "s" and "t" keep that sign
				// and include the time of day.
				TimeSpan span = new TimeSpan(EndDate.Ticks - StartDate.Ticks);

				if (diff != null)
				{
					switch (diff)
					{
						// "d", null, and any unlisted code fall through to whole days computed
						// with the time part dropped.
						case "d":
							break;
						case "h":
							return Convert.ToDouble(span.TotalHours);
						case "m":
							return Convert.ToDouble(span.TotalMinutes);
						case "s":
							return Convert.ToDouble(span.TotalSeconds);
						case "t":
							return Convert.ToDouble(span.Ticks);
						case "mm":
							// Month count is the absolute difference, so the order of the two
							// dates does not matter here.
							return Convert.ToDouble(Math.Abs((12 * (StartDate.Year - EndDate.Year)) + StartDate.Month - EndDate.Month));
						case "yyyy":
							// Unlike the time-based units, this is StartDate minus EndDate, so a
							// later EndDate gives a negative number.
							return Convert.ToDouble(StartDate.Year - EndDate.Year);
						case "q":
							return
								Convert.ToDouble(Math.Abs(((12 * (StartDate.Year - EndDate.Year)) + StartDate.Month - EndDate.Month) / 3));
						default:
							break;
					}
				}

				// Formatting the dates and parsing them back drops the time, so 23:00 on one day
				// to 01:00 the next gives 1.
				DateTime newStartDate = Convert.ToDateTime(StartDate.ToShortDateString());
				DateTime newEndDate = Convert.ToDateTime(EndDate.ToShortDateString());

				span = new TimeSpan(newEndDate.Ticks - newStartDate.Ticks);

				return Convert.ToDouble(span.TotalDays);
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, THIS_METHOD_NAME);
				throw exp;
			}
			catch (SqlException exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}
			catch (Exception exp)
			{
				TortaraException applicationexp = new TortaraException("", CLASS_NAME, THIS_METHOD_NAME, exp);
				throw applicationexp;
			}

		}

		public static string GetBrowserSimpleName(string defaultBrowser)
		{
			// Returns the text after the last backslash, or the whole string when there is none.
			// "c:\app\x.exe" gives "x.exe".
			int startIndex = defaultBrowser.LastIndexOf("\\") + 1;
			int length = defaultBrowser.Length - startIndex;

			return defaultBrowser.Substring(startIndex, length);
		}

		/// <summary>
		/// Gets the default browser from the registry
		/// </summary>
		/// <returns></returns>
		public static string GetSystemDefaultBrowser()
		{
			string r = string.Empty;
			RegistryKey key = null;
			try
			{
				// A missing key makes extKey or key null, and the next call throws a
				// NullReferenceException. The catch below lets it propagate, and the finally still
				// closes key.
				var extKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.htm\UserChoice", false);

				object progId = extKey.GetValue("ProgId");

				key = Registry.ClassesRoot.OpenSubKey(progId + @"\shell\open\command", false);

				//trim off quotes
				r = key.GetValue(null).ToString().ToLower().Replace("\"", "");
				if (!r.EndsWith("exe"))
				{
					//get rid of all command line arguments (anything after ".exe"). must
					r = r.Substring(0, r.LastIndexOf(".exe") + 4);
				}
			}
			catch (Exception exp)
			{
				//key doesn't exist
				throw exp;
			}
			finally
			{
				if (key != null)
				{
					key.Close();
				}
			}
			return r;
		}
	}//End of CommonMethods class
}
