using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.App.Resource;
using Tortara.Framework.Remote.Interface;
using Tortara.Framework.Azure.TelemetryTracking;
using Microsoft.ApplicationInsights.DataContracts;
using System.Collections.Generic;
using Tortara.Framework.Common;

namespace Tortara.Framework.Common
{
	/// <summary>
	/// Error
	/// </summary>
	public class Error
	{
		#region METHOD: Error()
		public Error()
		{
		}
		#endregion

		#region METHOD: Show(Exception e)
		/// <summary>
		/// Show the exception object in user friendly way.
		/// </summary>
		/// <param name="e">The exception object.</param>
		public static void Show(Exception e)
		{
			try
			{
				//if error message contains "One or More Errors Occurred" then only send the exception telemetry
				if (e.Message.ToLower().Contains("One or More Errors Occurred".ToLower()))
				{
					//if e is of type AggregateException then send telemetry for its first inner exception
					if (e.GetType() == typeof(AggregateException))
					{
						// Only the first inner exception is reported, and it is wrapped in a
						// TortaraException with an empty message so telemetry gets the Tortara
						// full-stack property.
						Exception currentEx = ((AggregateException)e).InnerExceptions[0];

						TortaraException ne = new ExceptionManagement.TortaraException("", currentEx);

						if (Thread.CurrentPrincipal is RemotePrincipal && ((RemotePrincipal)Thread.CurrentPrincipal).UseAzureInsightsForExceptionLogging)
						{
							SendExceptionTelemetry(ne, ((RemotePrincipal)Thread.CurrentPrincipal).AzureInsightsResourceKey);
						}
					}
					else
					{
						// Unlike the AggregateException branch, this path does not check
						// UseAzureInsightsForExceptionLogging.
						if (Thread.CurrentPrincipal is RemotePrincipal)
						{
							SendExceptionTelemetry(e, ((RemotePrincipal)System.Threading.Thread.CurrentPrincipal).AzureInsightsResourceKey);
						}

					}

				}
				else
				{
					// Any exception other than the aggregate-message case is shown: a
					// TortaraException with its details, any other type by its message.
					if (e is TortaraException)
						Show((TortaraException)e, "Tortara System Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					else
						ShowAppMsg(e.Message, "Tortara System Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, ex.Source);
			}
		}
		#endregion


		#region METHOD: SendExceptionTelemetry(Exception ex, string azureInsightsResourceKey)
		static void SendExceptionTelemetry(Exception ex, string azureInsightsResourceKey)
		{
			try
			{
				bool sendExceptionTelemetry = true;

				//custom errors raised from Sql Server (number 50000 and above, severity 15) are not tracked
				if (ex is TortaraException)
				{
					// Keep this test identical to the one in Show(TortaraException, ...), so a
					// custom SQL error that appears as a simple message box is also never tracked.
					if (((TortaraException)ex).StoredProcedure.Length > 0 && ((TortaraException)ex).SqlErrorNumber >= 50000 && ((TortaraException)ex).SqlErrorSeverity == 15)
					{
						sendExceptionTelemetry = false;
					}
				}

				if (sendExceptionTelemetry)
				{
					//create custom properties dictionary
					Dictionary<string, string> properties = new Dictionary<string, string>();

					//if is TortaraException then add the full stacktrace
					if (ex is TortaraException)
					{
						// The remote stack is appended after the local ToString() so server-side
						// frames travel with the client exception in one property.
						properties.Add("TortaraFullStack", ex.ToString() + Environment.NewLine + AddRemoteStackTrace((TortaraException)ex));
					}

					//track/send this exception
					AzureTelemetryTracker.TrackTelemetryEvent(TelemetryTrackingEventType.Exception, "Exception", properties, null, null, null, ex);

				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, e.Source);
			}
		}
		#endregion



		#region METHOD: Show(TortaraException e, string errorTitle, MessageBoxButtons button, MessageBoxIcon icon)
		/// <summary>
		/// Show the exception object with additional message text in user friendly way.
		/// </summary>
		/// <param name="e">The exception object.</param>
		/// <param name="errorTitle">Main title of the application</param>
		/// <param name="button">MessageBox button</param>
		/// <param name="icon">MessageBox icon</param>
		public static void Show(TortaraException e,
				string errorTitle,
				MessageBoxButtons button,
				MessageBoxIcon icon)
		{
			System.Text.StringBuilder sb1 = new System.Text.StringBuilder();
			System.Text.StringBuilder sb2 = new System.Text.StringBuilder();

			try
			{
				//send exception telemetry
				if (Thread.CurrentPrincipal is RemotePrincipal)
				{
					SendExceptionTelemetry(e, ((RemotePrincipal)Thread.CurrentPrincipal).AzureInsightsResourceKey);
				}

				// Custom SQL errors (a stored procedure set, number 50000 or above, severity 15)
				// are business messages: they get a plain message box and are neither shown in the
				// detail window nor published. The same test in SendExceptionTelemetry keeps them
				// out of telemetry.
				if (e.StoredProcedure.Length > 0 && e.SqlErrorNumber >= 50000 && e.SqlErrorSeverity == 15)
				{
					ShowAppMsg(e.Message, errorTitle, button, icon);
				}
				else if (e.Type == "TortaraValidationException")
				{
					ShowAppMsg(e.Message, errorTitle, button, icon);
				}
				else if (e.Type == "TortaraAppException")
				{
					ShowAppMsg(e.Message, errorTitle, button, icon);
				}
				else
				{
					sb1.AppendFormat("{0}Error Message: \t{1}", Environment.NewLine, e.Message);
					sb1.AppendFormat("{0}Error Source: \t{1}", Environment.NewLine, e.Source);
					sb1.AppendFormat("{0}Exception Type: \t{1}", Environment.NewLine, e.Type);

					// Frames are walked from the last index down to zero, so the detail window
					// lists the call stack in reverse of its stored order, one "Class.Method" per
					// line.
					for (int i = e.CallStack.Length - 1; i >= 0; i--)
					{
						sb2.AppendFormat("{0}{1}.{2}", Environment.NewLine, e.CallStack.Frames[i].SourceClass, e.CallStack.Frames[i].SourceMethod);
					}

					ErrorDisplay errDisplay = new ErrorDisplay();
					errDisplay.Display(errorTitle,
							   e.Message,
							   e.Source,
							   e.Type,
							   e.StoredProcedure,
							   e.SqlErrorNumber,
							   e.SqlErrorSeverity,
							   e.SqlErrorState,
							   e.SqlErrorLineNumber,
							   sb2.ToString(),
							   false,
							   e.ToString() + Environment.NewLine + AddRemoteStackTrace(e));

					// Publishing happens only for unexpected failures, after the detail window has
					// been shown; validation, app and custom SQL messages are never published.
					Publish(e);

				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, ex.Source);
			}
		}
		#endregion

		static string AddRemoteStackTrace(TortaraException e)
		{
			try
			{
				if (!String.IsNullOrWhiteSpace(e.RemoteStackTrace))
				{
					// Returns an empty string when there is no remote stack, so callers can always
					// concatenate the result.
					return "---------------------------------------------" + Environment.NewLine + "---------------------------------------------" + Environment.NewLine + "START REMOTE STACK: " + e.RemoteStackTrace;
				}
				else
				{
					return "";
				}
			}
			catch (Exception)
			{

				throw;
			}
		}

		#region METHOD: ShowAppMsg(string msgText, string msgTitle)
		/// <summary>
		/// Show the user specified message with title.
		/// </summary>
		/// <param name="msgText">The message text to display.</param>
		/// <param name="msgTitle">The caption title for message.</param>
		public static DialogResult ShowAppMsg(string msgText, string msgTitle, MessageBoxButtons button, MessageBoxIcon icon)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			// Abort is returned if MessageBox.Show throws, letting callers tell a failed display
			// from a user choice.
			DialogResult dialogResult = DialogResult.Abort;
			try
			{
				sb.Append(msgText);
				dialogResult = MessageBox.Show(sb.ToString(), msgTitle, button, icon);
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, e.Source);
			}
			return dialogResult;
		}
		#endregion

		#region METHOD: Publish(Tortara.Framework.ExceptionManagement.TortaraException e)
		/// <summary>
		/// Publish the TortaraException to all configured targets.
		/// </summary>
		/// <param name="e">The TortaraException exception to be published</param>
		public static void Publish(TortaraException e)
		{
			try
			{
				NameValueCollection additionalInfo = new NameValueCollection();
				// Each flag comes from Setting, which throws when the key is missing; the catch
				// below then shows that message and nothing is published.
				additionalInfo.Add("Tortara.SendEmail", Setting("SendEmail"));
				additionalInfo.Add("Tortara.SaveDB", Setting("SaveDB"));
				additionalInfo.Add("Tortara.SaveLog", Setting("SaveLog"));
				additionalInfo.Add("Tortara.ExceptionType", e.Type);
				additionalInfo.Add("Tortara.SQLErrorNumber", e.SqlErrorNumber.ToString());
				additionalInfo.Add("Tortara.SQLErrorLineNumber", e.SqlErrorLineNumber.ToString());
				additionalInfo.Add("Tortara.SQLErrorSeverity", e.SqlErrorSeverity.ToString());
				additionalInfo.Add("Tortara.SQLErrorState", e.SqlErrorState.ToString());

				ExceptionManager.Publish(e, additionalInfo);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, ex.Source);
			}
		}
		#endregion

		#region METHOD: Setting
		private static string Setting(string name)
		{
			// A key that is present but empty is returned as is; only a missing key is an error.
			string str = ConfigurationSettings.AppSettings[name];
			if (str == null)
				throw new Exception("Client setting '" + name + "' cannot be found in the configuration file.");
			return str;
		}
		#endregion

	}
}
