using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.ExceptionManagement.Forms;

namespace Tortara.Framework.Common
{
	public class Error
	{
		public Error()
		{

		}

		public static void Show( Exception e )
		{
			try
			{
				if (e.GetType() == typeof(AggregateException))
				{
					AggregateException ageneralException = (AggregateException)e;

					e = ageneralException.InnerExceptions[0];
				}

				if (System.Threading.Thread.CurrentPrincipal is WebAPI.Authentication.Shared.RemotePrincipal &&
					((WebAPI.Authentication.Shared.RemotePrincipal)System.Threading.Thread.CurrentPrincipal).UseAzureInsightsForExceptionLogging)
				{
					SendExceptionTelemetry(e, ((WebAPI.Authentication.Shared.RemotePrincipal)System.Threading.Thread.CurrentPrincipal).AzureInsightsResourceKey);
				}
				
				if (e is TortaraException)
					Show((TortaraException)e, "Tortara System Message",
						 MessageBoxButtons.OK,
						 MessageBoxIcon.Exclamation);
				else
					ShowAppMsg(e.Message, "Tortara System Message",
						 MessageBoxButtons.OK,
						 MessageBoxIcon.Exclamation);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, ex.Source);
			}
		}

		private static void SendExceptionTelemetry(Exception ex, string azureInsightsResourceKey)
		{
			try
			{
				/* special cases to ignore using Azure Insights */
				/* if the SQL error number is 50000 and severity level is 15, this is an error the application logs, but do not want to report as a failure in Azure Insights */
				/* do not log this scenario to Azure Insights */
				bool logException = true;
				if (ex is TortaraException && 
					((TortaraException)ex).StoredProcedure.Length > 0 && 
					((TortaraException)ex).SqlErrorNumber >= 50000 && 
					((TortaraException)ex).SqlErrorSeverity == 15)
				{
					logException = false;
				}

				if (logException)
				{
					System.Collections.Generic.Dictionary<string, string> properties = new Dictionary<string, string>();
					if (ex is TortaraException)
					{
						properties.Add("TortaraFullStack", ex.ToString() + Environment.NewLine + AddRemoteStackTrace((TortaraException)ex));
					}

					Tortara.Framework.Azure.TelemetryTracking.AzureTelemetryTracker.TrackTelemetryEvent(Tortara.Framework.Azure.TelemetryTracking.TelemetryTrackingEventType.Exception, "Exception", properties,
						null, null, null, ex);
				}

			}
			catch (Exception exception)
			{
				MessageBox.Show(exception.Message, exception.Source);
			}
		}
	
		private static void Show(TortaraException e, string errorTitle,
										 MessageBoxButtons button,
										 MessageBoxIcon icon)
		{
			StringBuilder strErrorMsg = new StringBuilder();
			StringBuilder strCallStackMsg = new StringBuilder();

			try
			{
				if (e.StoredProcedure.Length > 0 && e.SqlErrorNumber >= 50000 && e.SqlErrorSeverity == 15)
				{
					ShowAppMsg(e.Message, errorTitle,
						 button,
						 icon);
				}
				else if (e.Type == "TortaraValidationException")
				{
					ShowAppMsg(e.Message, errorTitle,
						 button,
						 icon);
				}
				else if (e.Type == "TortaraAppException")
				{
					ShowAppMsg(e.Message, errorTitle,
						 button,
						 icon);
				}
				else 
				{
					strErrorMsg.AppendFormat("{0}Error Message: \t{1}", Environment.NewLine, e.Message);
					strErrorMsg.AppendFormat("{0}Error Source: \t{1}", Environment.NewLine, e.Source);
					strErrorMsg.AppendFormat("{0}Exception Type: \t{1}", Environment.NewLine, e.Type);

					for (Int32 i = e.CallStack.Length - 1; i >= 0; i--)
					{
						strCallStackMsg.AppendFormat("{0}{1}.{2}", Environment.NewLine,
							e.CallStack.Frames[i].SourceClass,
							e.CallStack.Frames[i].SourceMethod);
					}
					ErrorDisplay err = new ErrorDisplay();
					err.Display(errorTitle,
					   e.Message,
					   e.Source,
					   e.Type,
					   e.StoredProcedure,
					   e.SqlErrorNumber,
					   e.SqlErrorSeverity,
					   e.SqlErrorState,
					   e.SqlErrorLineNumber,
					   strCallStackMsg.ToString(), false, e.ToString() + Environment.NewLine + AddRemoteStackTrace(e));

					ClientExceptionLogFileWriter.Instance.WriteErrorLogEntry(e);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, ex.Source);
			}
		}

		private static string AddRemoteStackTrace(TortaraException e)
		{
			try
			{
				if (!String.IsNullOrWhiteSpace(e.RemoteStackTrace))
				{
					return "---------------------------------------------" + Environment.NewLine +
						"---------------------------------------------" + Environment.NewLine +
						"START REMOTE STACK: " + e.RemoteStackTrace;
				}
				else
					return "";
			}
			catch (Exception)
			{
				throw;
			}
		}
		/// <summary>
		/// Message for a TortaraException that wraps another exception: left empty, so the
		/// TortaraException takes the message of the exception it wraps.
		/// </summary>
		public static string BuildErrorMessage()
		{
			return string.Empty;
		}

		public static DialogResult ShowAppMsg(string msgText,
									string msgTitle,
									MessageBoxButtons button,
									MessageBoxIcon icon)
		{
			StringBuilder errorMsg = new StringBuilder();
			DialogResult res = DialogResult.Abort;
			try
			{
				errorMsg.Append(msgText);

				res = MessageBox.Show(errorMsg.ToString(), msgTitle, button, icon);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, ex.Source);
			}
			return res;
		}

		public static void Publish(TortaraException e)
		{
			System.Collections.Specialized.NameValueCollection o =
					new System.Collections.Specialized.NameValueCollection();

			try
			{
				o.Add("Tortara.SendEmail", Setting("SendEmail"));
				o.Add("Tortara.SaveDB", Setting("SaveDB"));
				o.Add("Tortara.SaveLog", Setting("SaveLog"));

				o.Add("Tortara.ExceptionType", e.Type);
				o.Add("Tortara.SQLErrorNumber", e.SqlErrorNumber.ToString());
				o.Add("Tortara.SQLErrorLineNumber", e.SqlErrorLineNumber.ToString());
				o.Add("Tortara.SQLErrorSeverity", e.SqlErrorSeverity.ToString());
				o.Add("Tortara.SQLErrorState", e.SqlErrorState.ToString());

				ClientExceptionLogFileWriter.Instance.WriteErrorLogEntry(e);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, ex.Source);
			}
		}
		private static string Setting(string name)
		{
			string value = System.Configuration.ConfigurationManager.AppSettings[name];
			if (value == null)
			{
				throw new Exception(
				 "Client setting '" + name + "' cannot be found in the configuration file.");
			}
			return value;
		}
	}
}
