/*
 * Renders a stored report through a remote report server's SOAP execution service and keeps the
 * result as raw bytes and, for HTML, as text. Construction calls Init, which calls LoadReport,
 * which picks RenderReportToHTML or RenderReport by output format. Both render paths do the same
 * steps in the same order: build a client, apply credentials, load the report, set data-source
 * credentials, merge and set parameters, then render and audit. A non-null
 * RemoteCorprorateReportRunParameters swaps in its own URL, credentials, report folder and
 * database parameters. Each method pushes its name onto a TortaraException's call stack, or wraps
 * any other exception in a new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Threading.Tasks;
using System.Security.Principal;
using System.ServiceModel;
using System.Xml;
using System.IO;
using System.Reflection;
using Tortara.Framework.ExceptionManagement;

using System.Data;
using System.Linq.Expressions;
using System.Diagnostics;
using System.Net.Mail;
using System.Net.Mime;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using System.ServiceModel.Channels;
using Tortara.Framework.Cryptography;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.Common;


namespace Tortara.Framework.Report.Rendering {
	/// <summary>
	/// The constructor already does the rendering, so a ReportRenderer that builds without throwing
	/// holds its output in RenderedHTML and RenderedReport.
	/// </summary>
	public class ReportRenderer :IDisposable {

		private string CLASS_NAME = "ReportRenderer";
		/// <summary>
		/// Audit text handed to AuditRunReport. It is set only in the branch of
		/// GetMergedReportParameters that handles more than three server parameters, and otherwise
		/// stays empty.
		/// </summary>
		private string _RptOther3 = "";
		const int margin = 25; //Plus offset to ignore Dynamic Params and others...

		/// <summary>
		/// Twenty minutes, used for the open, close, send and receive timeouts in CreateBinding.
		/// GetReportExecutionClient then replaces the send and receive timeouts.
		/// </summary>
		private TimeSpan _globalTimeout = new TimeSpan(0, 20, 0);
		public bool IsLabel { get; set; }
		public ReportRenderingRequiredPreferences RenderRequiredPreferences { get; set; }
		private int m_lastPrintingPage = 0;
		private string _reportRoot;
		private string _server;
		private string shortServerName;

		public string RenderedHTML { get; set; }
		public byte[] RenderedReport;
		public ReportRenderParameters RenderParameters { get; set; }
		private int UserID;
		private readonly string overrideAuthToken = "";

		/// <summary>
		/// When this is set, it changes the service URL, the reporting and database credentials,
		/// the report folder, and the rptdbname and rptservername values.
		/// </summary>
		private RemoteCorprorateReportRunParameters corpParameters;

		/// <summary>
		/// IsLabel is set to false before Init runs, so the render done here is always audited.
		/// Setting IsLabel afterwards affects only later direct calls to a render method.
		/// </summary>
		public ReportRenderer(string server, int userID, ReportRenderingRequiredPreferences renderPrefs, ReportRenderParameters renderParams, RemoteCorprorateReportRunParameters remoteCorpParams = null, string authTokenOverride = null) {
			overrideAuthToken = authTokenOverride;
			RenderRequiredPreferences = renderPrefs;
			if (remoteCorpParams != null) {
				corpParameters = remoteCorpParams;
			}
			UserID = userID;

			this.IsLabel = false;
			RenderParameters = renderParams;
			// Init needs RenderParameters and RenderRequiredPreferences already assigned, because
			// the render methods read them.
			Init(server, renderParams);
		}

		public void Init(string server, ReportRenderParameters renderParams) {
			string f = "Init";
			try {
				_server = server;
				// shortServerName must be set before LoadReport, because GetReportExecutionClient
				// reads it when the configured ReportServer is not an absolute http or https
				// address.
				shortServerName = CommonMethods.GetServerShortName(server);

				LoadReport(server);
			} catch (TortaraException ex) {
				ex.CallStack.Push(CLASS_NAME, f);
				throw ex;
			} catch (Microsoft.Data.SqlClient.SqlException ex) {
				throw new TortaraException("", CLASS_NAME, f, ex);
			} catch (Exception ex) {
				throw new TortaraException("", CLASS_NAME, f, ex);
			}
		}

		private void LoadReport(string server) {
			string methodName = "LoadReport()";
			try {
				// Only report types 2 and 3 are rendered. For any other type both RenderedHTML and
				// RenderedReport stay null.
				if (RenderParameters.ReportTypeID == 2 || RenderParameters.ReportTypeID == 3) {
					if (RenderParameters.RenderingFormat == ReportRenderingExtensions.HTML32 || RenderParameters.RenderingFormat == ReportRenderingExtensions.HTML4 || RenderParameters.RenderingFormat == ReportRenderingExtensions.HTML5) {
						RenderReportToHTML(RenderParameters.ReportID);
					} else {
						RenderReport(RenderParameters.ReportID);
					}
				}
			} catch (TortaraException ex) {
				ex.CallStack.Push(CLASS_NAME, methodName);
				throw ex;
			} catch (Microsoft.Data.SqlClient.SqlException ex) {
				throw new TortaraException("", CLASS_NAME, methodName, ex);
			} catch (Exception ex) {
				throw new TortaraException("", CLASS_NAME, methodName, ex);
			}
		}

		/// <summary>
		/// Fills RenderedHTML with the decoded text and RenderedReport with the raw bytes. The
		/// reportID is used only to look up merged parameters.
		/// </summary>
		public void RenderReportToHTML(int reportID) {
			string methodName = "RenderReportToHTML";
			try {
				string reportPath = null;
				string mimeType = "";
				string encoding = "";
				string fileNameExtension = "";

				// printDPI is read here, but only the non-HTML path in RenderReport puts the DPI
				// into the device info.
				string printDPI = RenderRequiredPreferences.ReportPrintDPI;

				ReportExecutionService.Warning[] warnings ;
				string[] streamIDs;
				string reportFormat = "HTML5";
				// Despite its name, reportPath holds the device-info XML sent with Render.
				// HTMLFragment and Toolbar get the bool's ToString, "True".
				reportPath = "<DeviceInfo>" +
										"<OutputFormat>" + reportFormat + "</OutputFormat>" +
										string.Format("<HTMLFragment>{0}</HTMLFragment>", true) +
										string.Format("<Toolbar>{0}</Toolbar>", true) +
										 "</DeviceInfo>";

				byte[] bytes;

				ReportExecutionService.ReportExecutionServiceSoapClient _reportServerExecutionService = GetReportExecutionClient();

				// Prepare Render arguments
				ReportExecutionService.ExecutionInfo execInfo = new ReportExecutionService.ExecutionInfo();
				ReportExecutionService.ExecutionHeader execHeader = new ReportExecutionService.ExecutionHeader();


				ReportExecutionService.ServerInfoHeader serverinfo = new ReportExecutionService.ServerInfoHeader();
				ReportExecutionService.DataSourceCredentials datasourceCredentials = new ReportExecutionService.DataSourceCredentials();

				string reportserMgrUser = "";
				string reportserMgrPassword = "";
				string reportserMgrDomain = "";

				// Reporting credentials come from the preferences first. The corporate branch
				// below replaces all three.
				GetReportingCredintials(out reportserMgrUser, out reportserMgrPassword, out reportserMgrDomain);

				string dbUser = "";
				string dbPassword = "";
				// Remote runs take the reporting user and password from corpParameters and decrypt
				// them with the shared key. The database user and password are used as given.
				// Local runs decrypt the database user and password from preferences with
				// DecryptStringAES.
				if (corpParameters != null) {
					reportserMgrUser = CryptoService.Decrypt(CryptoService.GetEncryptionKey(), corpParameters.remoteReportUser);
					reportserMgrPassword = CryptoService.Decrypt(CryptoService.GetEncryptionKey(), corpParameters.remoteReportPassword);
					reportserMgrDomain = corpParameters.remoteReportDomain;
					dbUser = corpParameters.remoteDatabaseUserName;
					dbPassword = corpParameters.remoteDatabasePassword;

					//fix the path on assemblyname
					int namingStart = RenderParameters.AssemblyName.LastIndexOf('/') + 1;
					int namingLength = RenderParameters.AssemblyName.Length - namingStart;
					string reportName = RenderParameters.AssemblyName.Substring(namingStart, namingLength);
					// Keeps only the text after the last slash and puts it under the remote
					// folder. For example, "/Reports/Sales" with remoteReportPath "Corp" gives
					// namingStart 9 and length 5, so the result is "/Corp/Sales". A name with no
					// slash is kept whole. This writes back into RenderParameters, so the caller's
					// object is changed.
					RenderParameters.AssemblyName = "/" + corpParameters.remoteReportPath + "/" + reportName;
				} else {
					dbUser = CryptoService.DecryptStringAES(RenderRequiredPreferences.DBUser);
					dbPassword = CryptoService.DecryptStringAES(RenderRequiredPreferences.DBPassword);
				}

				// Credentials are applied only when both user and password are non-empty.
				// Otherwise the client keeps what GetReportExecutionClient set up.
				if (reportserMgrUser.Length > 0 && reportserMgrPassword.Length > 0) {
					NetworkCredential credential = new NetworkCredential(reportserMgrUser, reportserMgrPassword, reportserMgrDomain);
					_reportServerExecutionService.ClientCredentials.Windows.ClientCredential = credential;
					_reportServerExecutionService.ClientCredentials.Windows.AllowedImpersonationLevel = System.Security.Principal.TokenImpersonationLevel.Impersonation;
				}

				ReportExecutionService.Extension[] extensions = null;

				_reportServerExecutionService.ListRenderingExtensions(null, out extensions);

				Stopwatch timer = Stopwatch.StartNew();
				// Load the selected report
				execHeader = _reportServerExecutionService.LoadReport(null, this.RenderParameters.AssemblyName, null, out serverinfo, out execInfo);
				// Prepare report parameter.
				datasourceCredentials = new ReportExecutionService.DataSourceCredentials() {
					DataSourceName = "CommonDataSource",
					UserName = dbUser,
					Password = dbPassword
				};

				// The report's data source must be named "CommonDataSource".
				// SetExecutionCredentials needs the execution header that LoadReport returned, so
				// these two calls cannot be swapped.
				_reportServerExecutionService.SetExecutionCredentials(execHeader, null, new ReportExecutionService.DataSourceCredentials[] { datasourceCredentials }, out execInfo);

				timer.Stop();
				Console.WriteLine("LoadReport took " + timer.ElapsedMilliseconds + "ms");
				timer.Reset();


				List<ReportExecutionService.ParameterValue> execReportParameters;
				// Must run after LoadReport, because the merge reads the server's parameter list
				// from execInfo.
				execReportParameters = GetMergedReportParameters(reportID, execInfo);

				// Single throws unless rptdbname and rptservername each appear exactly once,
				// matched without regard to case. That exception is wrapped like any other.
				if (corpParameters != null) {
					var db = execReportParameters.Where(p => p.Name.ToLower() == "rptdbname").Single();
					var ins = execReportParameters.Where(p => p.Name.ToLower() == "rptservername").Single();
					db.Value = corpParameters.remoteDatabaseName;
					ins.Value = corpParameters.remoteSqlInstanceName;
				}
				// With a blank remote instance name, both parameters are dropped altogether. This
				// replaces the values written just above.
				if (corpParameters != null && string.IsNullOrWhiteSpace(corpParameters.remoteSqlInstanceName)) {
					execReportParameters.Remove(execReportParameters.Where(p => p.Name.ToLower() == "rptdbname").Single());
					execReportParameters.Remove(execReportParameters.Where(p => p.Name.ToLower() == "rptservername").Single());

				}

				_reportServerExecutionService.SetExecutionParameters(execHeader, null, execReportParameters.ToArray(), "en-us", out execInfo);

				// The format name sent is the HTML5 format requested in the device info, whichever
				// HTML enum value was chosen.
				_reportServerExecutionService.Render(execHeader, null, reportFormat,
																			reportPath, out bytes, out fileNameExtension, out mimeType, out encoding, out warnings, out streamIDs);
				string _Result = string.Empty;
				// Encoding.Default turns the bytes into text. The same bytes are also kept
				// unchanged in RenderedReport.
				_Result = Encoding.Default.GetString(bytes);

				RenderedHTML = _Result;
				Console.WriteLine("Render took " + timer.ElapsedMilliseconds + "ms");

				RenderedReport = bytes;

				// Labels skip the audit record.
				if (!IsLabel) {
					AuditRunReport();
				}
			} catch (TortaraException ex) {
				ex.CallStack.Push(CLASS_NAME, methodName);
				throw ex;
			} catch (Microsoft.Data.SqlClient.SqlException ex) {
				throw new TortaraException("", CLASS_NAME, methodName, ex);
			} catch (Exception ex) {
				throw new TortaraException("", CLASS_NAME, methodName, ex);
			}
		}

		/// <summary>
		/// Used for HTML formats only. Each stream ID in the html is replaced with a local file
		/// path, and the matching image is fetched with RenderStream and written to that file. The
		/// html comes back rewritten, or unchanged when the format is not HTML or there are no
		/// stream IDs.
		/// </summary>
		public string GetReportImages(ReportExecutionService.ExecutionHeader execHeader, ReportExecutionService.ReportExecutionServiceSoapClient _reportServerExecutionService, string reportFormat, string[] streamIds, string html) {
			string methodName = "GetReportImages";
			try {
				if (reportFormat.Contains("HTML")) {
					if (streamIds.Length > 0) {
						string deviceInfo;
						string extension = ".jpg";
						string ID;
						string filename;
						string contentType;
						string encoding;

						foreach (string graphID in streamIds) {
							// Guid.ToString() gives the hyphenated form without braces, so
							// removing the hyphens leaves 32 hex characters. With a stream ID
							// "G1", the file name is "G1_" followed by those 32 characters and
							// ".jpg".
							ID = Guid.NewGuid().ToString().Replace("}", "").Replace("{", "").Replace("-", "");

							filename = graphID + "_" + ID + extension;

							// Replace changes every occurrence of the stream ID in the html, not
							// just image references. This happens before the stream is fetched, so
							// the path is in the html even if the fetch then fails.
							html = html.Replace(graphID, @"D:\temp\tempREportImages\Report\GraphFiles\" + filename);
							deviceInfo = "";
							Byte[] imageData;

							_reportServerExecutionService.RenderStream(execHeader, null, reportFormat, graphID, deviceInfo,
																								out imageData, out encoding, out contentType);
							FileStream fs = System.IO.File.OpenWrite(@"D:\temp\tempREportImages\Report\GraphFiles\" + filename);
							fs.Write(imageData, 0, imageData.Length);
							fs.Close();
							contentType = "text/html";
						}
					}
				}
				return html;
			} catch (TortaraException ex) {
				ex.CallStack.Push(CLASS_NAME, methodName);
				throw ex;
			} catch (Microsoft.Data.SqlClient.SqlException ex) {
				throw new TortaraException("", CLASS_NAME, methodName, ex);
			} catch (Exception ex) {
				throw new TortaraException("", CLASS_NAME, methodName, ex);
			}
		}

		/// <summary>
		/// Renders into RenderedReport in the format named by RenderParameters.RenderingFormat.
		/// Unlike RenderReportToHTML, it builds the device info before the try block.
		/// </summary>
		public void RenderReport(int reportID) {
			string methodName = "RenderReport";
			string reportPath = null;

			// Prepare render arguments
			string mimeType = "";
			string encoding = "";
			string fileNameExtension = "";
			ReportExecutionService.Warning[] warnings;
			string[] streamIDs;

			// reportFormat first holds the DPI preference text. The parse below turns it into DPI
			// XML, or leaves the plain number when the value is zero or negative.
			string reportFormat = RenderRequiredPreferences.ReportPrintDPI;

			string _device = "";
			byte[] bytes;

			ReportRenderingExtensions exporter = this.RenderParameters.RenderingFormat;

			// _device is used only as the OutputFormat inside the device info and for the HTML
			// test. For example, HTML4 becomes "HTML4.0" here.
			switch (exporter) {
				case ReportRenderingExtensions.XML:
					_device = "XML";
					break;

				// NULL, and any enum value not listed, leaves _device empty, which selects the
				// paginated device info below.
				case ReportRenderingExtensions.NULL:
					_device = "";
					break;

				case ReportRenderingExtensions.CSV:
					_device = "CSV";
					break;

				case ReportRenderingExtensions.IMAGE:
					_device = "IMAGE";
					break;

				case ReportRenderingExtensions.PDF:
					_device = "PDF";
					break;

				case ReportRenderingExtensions.HTML4:
					_device = "HTML4.0";
					break;
				case ReportRenderingExtensions.HTML5:
					_device = "HTML5";
					break;
				case ReportRenderingExtensions.HTML32:
					_device = "HTML32";
					break;

				case ReportRenderingExtensions.MHTML:
					_device = "MHTML";
					break;

				case ReportRenderingExtensions.EXCEL:
					_device = "EXCEL";
					break;

				case ReportRenderingExtensions.EXCELOPENXML:
					_device = "EXCELOPENXML";
					break;

				default:
					break;
			}

			// The DPI preference must parse as an integer. This parse runs before the try block,
			// so a bad value escapes without the TortaraException wrapping. For example, "300"
			// becomes PrintDpiX and PrintDpiY elements holding 300.
			if (Convert.ToInt32(reportFormat) > 0) {
				reportFormat = "<PrintDpiX>" + reportFormat + " </PrintDpiX>" + "<PrintDpiY>" + reportFormat + "</PrintDpiY>";
			}

			// HTML device info leaves out the page size, margins and DPI.
			if (_device.Contains("HTML")) {
				reportPath = "<DeviceInfo>  <OutputFormat>" + _device + "</OutputFormat>" +
										string.Format("<HTMLFragment>{0}</HTMLFragment>", true) +
										string.Format("<Toolbar>{0}</Toolbar>", true) +
										"</DeviceInfo>";
			} else {
				// Page size and margins are written in inches. For example, a Width of 8.5 becomes
				// "<PageWidth>8.5in</PageWidth>". StartPage is fixed at 0.
				reportPath = "<DeviceInfo>  <OutputFormat>" + _device + "</OutputFormat>" +
										string.Format("  <StartPage>{0}</StartPage>", 0) +
										reportFormat +
										string.Format("  <PageWidth>{0}in</PageWidth>", RenderParameters.Width) +
										string.Format("  <PageHeight>{0}in</PageHeight>", RenderParameters.Height) +
										string.Format("  <MarginTop>{0}in</MarginTop>", RenderParameters.Margins.Top) +
										string.Format("  <MarginLeft>{0}in</MarginLeft>", RenderParameters.Margins.Left) +
										string.Format("  <MarginRight>{0}in</MarginRight>", RenderParameters.Margins.Right) +
										string.Format("  <MarginBottom>{0}in</MarginBottom>", RenderParameters.Margins.Bottom) +
										"</DeviceInfo>";
			}

			try {
				ReportExecutionService.ReportExecutionServiceSoapClient _reportServerExecutionService = GetReportExecutionClient();

				// Prepare Render arguments
				ReportExecutionService.ExecutionInfo execInfo = new ReportExecutionService.ExecutionInfo();
				ReportExecutionService.ExecutionHeader execHeader = new ReportExecutionService.ExecutionHeader();


				ReportExecutionService.ServerInfoHeader serverinfo = new ReportExecutionService.ServerInfoHeader();
				ReportExecutionService.DataSourceCredentials datasourceCredentials = new ReportExecutionService.DataSourceCredentials();

				string reportserMgrUser = "";
				string reportserMgrPassword = "";
				string reportserMgrDomain = "";

				GetReportingCredintials(out reportserMgrUser, out reportserMgrPassword, out reportserMgrDomain);

				string dbUser = "";
				string dbPassword = "";
				if (corpParameters != null) {
					reportserMgrUser = CryptoService.Decrypt(CryptoService.GetEncryptionKey(), corpParameters.remoteReportUser);
					reportserMgrPassword = CryptoService.Decrypt(CryptoService.GetEncryptionKey(), corpParameters.remoteReportPassword);
					reportserMgrDomain = corpParameters.remoteReportDomain;
					dbUser = corpParameters.remoteDatabaseUserName;
					dbPassword = corpParameters.remoteDatabasePassword;

					//fix the path on assemblyname
					int namingStart = RenderParameters.AssemblyName.LastIndexOf('/') + 1;
					int namingLength = RenderParameters.AssemblyName.Length - namingStart;
					string reportName = RenderParameters.AssemblyName.Substring(namingStart, namingLength);
					RenderParameters.AssemblyName = "/" + corpParameters.remoteReportPath + "/" + reportName;
				} else {
					dbUser = CryptoService.DecryptStringAES(RenderRequiredPreferences.DBUser);
					dbPassword = CryptoService.DecryptStringAES(RenderRequiredPreferences.DBPassword);
				}

				if (reportserMgrUser.Length > 0 && reportserMgrPassword.Length > 0) {
					NetworkCredential credential = new NetworkCredential(reportserMgrUser, reportserMgrPassword, reportserMgrDomain);
					// Unlike the HTML path, this path also fills the UserName credentials with the
					// reporting user, replacing the Environment.UserName set when the client was
					// built.
					_reportServerExecutionService.ClientCredentials.UserName.UserName = reportserMgrUser;
					_reportServerExecutionService.ClientCredentials.UserName.Password = reportserMgrPassword;
					_reportServerExecutionService.ClientCredentials.Windows.ClientCredential = credential;
					_reportServerExecutionService.ClientCredentials.Windows.AllowedImpersonationLevel = System.Security.Principal.TokenImpersonationLevel.Impersonation;
				}

				ReportExecutionService.Extension[] extensions = null;

				_reportServerExecutionService.ListRenderingExtensions(null, out extensions);


				Stopwatch timer = Stopwatch.StartNew();
				// Load the selected report
				execHeader = _reportServerExecutionService.LoadReport(null, this.RenderParameters.AssemblyName, null, out serverinfo, out execInfo);
				// Prepare report parameter.
				datasourceCredentials = new ReportExecutionService.DataSourceCredentials() {
					DataSourceName = "CommonDataSource",
					UserName = dbUser,
					Password = dbPassword
				};

				_reportServerExecutionService.SetExecutionCredentials(execHeader, null, new ReportExecutionService.DataSourceCredentials[] { datasourceCredentials }, out execInfo);

				timer.Stop();
				Console.WriteLine("LoadReport took " + timer.ElapsedMilliseconds + "ms");
				timer.Reset();


				List<ReportExecutionService.ParameterValue> execReportParameters;
				execReportParameters = GetMergedReportParameters(reportID, execInfo);
				// Same corporate override and removal as in RenderReportToHTML: each parameter
				// must occur exactly once, or Single throws.
				if (corpParameters != null) {
					var db = execReportParameters.Where(p => p.Name.ToLower() == "rptdbname").Single();
					var ins = execReportParameters.Where(p => p.Name.ToLower() == "rptservername").Single();
					db.Value = corpParameters.remoteDatabaseName;
					ins.Value = corpParameters.remoteSqlInstanceName;
				}
				if (corpParameters != null && string.IsNullOrWhiteSpace(corpParameters.remoteSqlInstanceName)) {
					execReportParameters.Remove(execReportParameters.Where(p => p.Name.ToLower() == "rptdbname").Single());
					execReportParameters.Remove(execReportParameters.Where(p => p.Name.ToLower() == "rptservername").Single());

				}
				_reportServerExecutionService.SetExecutionParameters(execHeader, null, execReportParameters.ToArray(), "en-us", out execInfo);

				// The timer was reset after LoadReport, so the time logged next covers Render
				// alone.
				timer.Start();
				// The server is sent the enum name as the format, for example "HTML4" rather than
				// the "HTML4.0" written into the device info.
				_reportServerExecutionService.Render(execHeader, null, RenderParameters.RenderingFormat.ToString(),
																			reportPath, out bytes, out fileNameExtension, out mimeType, out encoding, out warnings, out streamIDs);
				timer.Stop();
				Console.WriteLine("Render took " + timer.ElapsedMilliseconds + "ms");

				RenderedReport = bytes;


				if (!IsLabel) {
					AuditRunReport();
				}
			} catch (TortaraException ex) {
				ex.CallStack.Push(CLASS_NAME, methodName);
				throw ex;
			} catch (Microsoft.Data.SqlClient.SqlException ex) {
				throw new TortaraException("", CLASS_NAME, methodName, ex);
			} catch (Exception ex) {
				throw new TortaraException("", CLASS_NAME, methodName, ex);
			}
		}

		/// <summary>
		/// Builds the list of values to send to the server. A server list of more than three
		/// parameters is matched against RenderParameters.ReportParameters. A list of three or
		/// fewer sends only InstanceId, RptServerName and RptDBName.
		/// </summary>
		private List<ReportExecutionService.ParameterValue> GetMergedReportParameters(int reportID, ReportExecutionService.ExecutionInfo execInfo) {
			string methodName = "GetMergedReportParameters";
			try {
				string TempReportParameter = "";
				int count = 0;

				List<ReportExecutionService.ParameterValue> execReportParameters = new List<ReportExecutionService.ParameterValue>();
				if (execInfo.Parameters.Count() > 3)
				{
					// count is the position in the local list and is also used to index
					// execInfo.Parameters, so both lists are read by the same position.
					foreach (ReportParameterInfo _param in this.RenderParameters.ReportParameters) {
						// Only positions 26 and later are added to the audit text. Each adds
						// "Name: value", or "N/A " when the value is null or DBNull. For example,
						// position 26 named X with value 5 adds "X: 5". No separator follows a
						// real value.
						if (count > margin) {

							if (execInfo.Parameters[count] != null) {
								TempReportParameter += execInfo.Parameters[count].Name.ToString() + ": ";
							}

							if (this.RenderParameters.ReportParameters[count].ParameterValue != null && this.RenderParameters.ReportParameters[count].ParameterValue != DBNull.Value) {
								TempReportParameter += this.RenderParameters.ReportParameters[count].ParameterValue.ToString();
							} else {
								TempReportParameter += "N/A ";
							}
						}
						count++;
					}
					// The local parameter at position 16 must exist and have a non-null value. An
					// empty value means the built text is used instead.
					if (RenderParameters.ReportParameters[16].ParameterValue.ToString() == "") {
						_RptOther3 = TempReportParameter;
					} else {
						_RptOther3 = RenderParameters.ReportParameters[16].ParameterValue.ToString(); // risky hard coded ordinal position...
					}


					List<ReportExecutionService.ReportParameter> dynamicParameters = new List<ReportExecutionService.ReportParameter>();

					// Each server parameter is matched by name, ignoring case. SingleOrDefault
					// throws if the local list holds two entries with that name. Unmatched server
					// parameters are kept in order for the dynamic pass.
					foreach (ReportExecutionService.ReportParameter param in execInfo.Parameters) {
						//gets report parameters with assembly names...
						ReportParameterInfo _pi = this.RenderParameters.ReportParameters.Where(a => a.ParameterName.ToLower() == param.Name.ToLower()).SingleOrDefault();
						if (_pi != null) {
							// A null value is given the type DBNull, so GetParameterFromType
							// always receives a type.
							Type paramType = _pi.ParameterValue != null ? _pi.ParameterValue.GetType() : typeof(DBNull);
							ReportExecutionService.ParameterValue pv = ReportRenderingHelperMethods.GetParameterFromType(param, _pi, paramType);
							execReportParameters.Add(pv);
						} else {
							dynamicParameters.Add(param);
						}
					}

					// Dynamic parameters are paired by order: the first unmatched server parameter
					// takes the local value named dynamicParam1, the second dynamicParam2, and so
					// on.
					int dynamicParameterCount = 1;

					foreach (ReportExecutionService.ReportParameter param in dynamicParameters) {
						ReportParameterInfo _ppi = this.RenderParameters.ReportParameters.Where(a => a.ParameterName.ToLower() == string.Format("dynamicParam{0}", dynamicParameterCount).ToLower()).SingleOrDefault();
						if (_ppi != null) {
							Type paramType = _ppi.ParameterValue != null ? _ppi.ParameterValue.GetType() : typeof(DBNull);
							ReportExecutionService.ParameterValue pv = ReportRenderingHelperMethods.GetParameterFromType(param, _ppi, paramType);
							execReportParameters.Add(pv);
						} else {
							// A missing dynamicParamN stops the whole render. This exception is
							// wrapped as a TortaraException by the catch below.
							throw new Exception("Dynamic Parameter mismatch in GetMergedReportParameters");
						}
						dynamicParameterCount++;
					}
				} else {
					// Each of these three names must be present locally with a non-null value. If
					// one is missing, the ToString calls below throw, and the exception is
					// wrapped.
					ReportParameterInfo _param = this.RenderParameters.ReportParameters.Where(p => p.ParameterName.ToLower() == "InstanceId".ToLower()).SingleOrDefault();
					ReportParameterInfo _param1 = this.RenderParameters.ReportParameters.Where(p => p.ParameterName.ToLower() == "RptServerName".ToLower()).SingleOrDefault();
					ReportParameterInfo _param2 = this.RenderParameters.ReportParameters.Where(p => p.ParameterName.ToLower() == "RptDBName".ToLower()).SingleOrDefault();
					execReportParameters.Add(new ReportExecutionService.ParameterValue() { Name = _param.ParameterName, Value = _param.ParameterValue.ToString() });
					execReportParameters.Add(new ReportExecutionService.ParameterValue() { Name = _param1.ParameterName, Value = _param1.ParameterValue.ToString() });
					execReportParameters.Add(new ReportExecutionService.ParameterValue() { Name = _param2.ParameterName, Value = _param2.ParameterValue.ToString() });
				}
				return execReportParameters;

			} catch (TortaraException ex) {
				ex.CallStack.Push(CLASS_NAME, methodName);
				throw ex;
			} catch (Microsoft.Data.SqlClient.SqlException ex) {
				throw new TortaraException("", CLASS_NAME, methodName, ex);
			} catch (Exception ex) {
				throw new TortaraException("", CLASS_NAME, methodName, ex);
			}
		}

		/// <summary>
		/// Decrypts the reporting user and password from preferences with the shared key. A blank
		/// or null value gives "" instead of a decrypt call. The domain is passed through as
		/// stored.
		/// </summary>
		private void GetReportingCredintials(out string userName, out string password, out string domain) {
			try {
				string encryptedUserName = RenderRequiredPreferences.ReportingUser;
				string encryptedPassword = RenderRequiredPreferences.ReportingPassword;
				string reportDomain = RenderRequiredPreferences.ReportDomain;

				if (!string.IsNullOrWhiteSpace(encryptedUserName)) {
					userName = CryptoService.Decrypt(CryptoService.GetEncryptionKey(), encryptedUserName);
				} else {
					userName = "";
				}
				if (!string.IsNullOrWhiteSpace(encryptedPassword)) {
					password = CryptoService.Decrypt(CryptoService.GetEncryptionKey(), encryptedPassword);
				} else {
					password = "";
				}
				domain = reportDomain;


			} catch (Exception) {
				throw;
			}
		}

		/// <summary>
		/// Builds a new client on every call, pointed at the execution endpoint under the chosen
		/// root.
		/// </summary>
		private ReportExecutionService.ReportExecutionServiceSoapClient GetReportExecutionClient() {
			string methodName = "GetReportExecutionClient";
			try {
				string serverFullName = RenderRequiredPreferences.ReportServer;

				Uri webServiceRoot;
				bool isHttps = false;


				// The corporate URL counts as HTTPS only when it starts with "https:" in lower
				// case.
				if (corpParameters != null) { 
					webServiceRoot = new Uri(corpParameters.remoteReportUrl);
					if (corpParameters.remoteReportUrl.StartsWith("https:")) {
						isHttps = true;
					}
				} else {
					// HTTPS is chosen if either the configured server or the short server name
					// starts with "https:". Only the configured server's prefix decides whether it
					// is used on its own.
					if (serverFullName.StartsWith("https:") || shortServerName.StartsWith("https:")) {
						isHttps = true;
					}
					if (serverFullName.StartsWith("http:") || serverFullName.StartsWith("https:")) {
						webServiceRoot = new Uri(serverFullName);
					}
					else {
						// A ReportServer value without a scheme is appended directly to the short
						// server name, with no separator added.
						webServiceRoot = new Uri(shortServerName + serverFullName);
					}
				}


				Binding binding = CreateBinding(isHttps);

				// ReportWebServiceTimeout is in seconds, so 300 gives five minutes. It replaces
				// the twenty-minute send and receive timeouts set in CreateBinding.
				binding.ReceiveTimeout = new TimeSpan(0, 0, RenderRequiredPreferences.ReportWebServiceTimeout);
				binding.SendTimeout = new TimeSpan(0, 0, RenderRequiredPreferences.ReportWebServiceTimeout);

				EndpointAddress endpoint = new EndpointAddress(string.Format("{0}/ReportExecution2005.asmx", webServiceRoot));

				ReportExecutionService.ReportExecutionServiceSoapClient _reportServerExecutionService = new ReportExecutionService.ReportExecutionServiceSoapClient(binding, endpoint);
				// On .NET an unset Windows credential is the signed-on user's; Mono's HTTP channel has
				// none of its own and wants a user name, so the signed-on user is named. Reporting
				// credentials set by the callers take its place.
				_reportServerExecutionService.ClientCredentials.UserName.UserName = Environment.UserName;

				return _reportServerExecutionService;

			} catch (TortaraException ex) {
				ex.CallStack.Push(CLASS_NAME, methodName);
				throw ex;
			} catch (Microsoft.Data.SqlClient.SqlException ex) {
				throw new TortaraException("", CLASS_NAME, methodName, ex);
			} catch (Exception ex) {
				throw new TortaraException("", CLASS_NAME, methodName, ex);
			}
		}

		/// <summary>
		/// Both bindings use NTLM and buffered transfer, and set every size and reader quota to
		/// int.MaxValue so large rendered reports fit in one message. HTTPS uses Transport
		/// security. Plain HTTP uses TransportCredentialOnly, which sends the NTLM credentials
		/// without transport encryption.
		/// </summary>
		private Binding CreateBinding(bool isHttps) {
			string methodName = "CreateBinding";
			try {
				if (isHttps) {
					BasicHttpsBinding _binding = new BasicHttpsBinding(BasicHttpsSecurityMode.Transport);
					_binding.CloseTimeout = _globalTimeout;
					_binding.OpenTimeout = _globalTimeout;
					_binding.ReceiveTimeout = _globalTimeout;
					_binding.SendTimeout = _globalTimeout;
					_binding.AllowCookies = false;
					_binding.BypassProxyOnLocal = false;
					_binding.MaxBufferSize = int.MaxValue;
					_binding.MaxBufferPoolSize = int.MaxValue;
					_binding.MaxReceivedMessageSize = int.MaxValue;
					_binding.TextEncoding = System.Text.Encoding.UTF8;
					_binding.TransferMode = TransferMode.Buffered;
					_binding.ReaderQuotas = new XmlDictionaryReaderQuotas {
						MaxDepth = int.MaxValue,
						MaxStringContentLength = int.MaxValue, //(DEFAULT = 8192)
						MaxArrayLength = int.MaxValue,
						MaxBytesPerRead = int.MaxValue,
						MaxNameTableCharCount = int.MaxValue
					};

					_binding.Security.Mode = BasicHttpsSecurityMode.Transport;
					_binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Ntlm;
					_binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.None;

					return _binding;
				} else {
					BasicHttpBinding _basicHttpBinding = new BasicHttpBinding();
					_basicHttpBinding.CloseTimeout = _globalTimeout;
					_basicHttpBinding.OpenTimeout = _globalTimeout;
					_basicHttpBinding.ReceiveTimeout = _globalTimeout;
					_basicHttpBinding.SendTimeout = _globalTimeout;
					_basicHttpBinding.AllowCookies = false;
					_basicHttpBinding.BypassProxyOnLocal = false;
					_basicHttpBinding.MaxBufferSize = int.MaxValue;
					_basicHttpBinding.MaxBufferPoolSize = int.MaxValue;
					_basicHttpBinding.MaxReceivedMessageSize = int.MaxValue;
					_basicHttpBinding.TextEncoding = System.Text.Encoding.UTF8;
					_basicHttpBinding.TransferMode = TransferMode.Buffered;
					_basicHttpBinding.ReaderQuotas = new XmlDictionaryReaderQuotas {
						MaxDepth = int.MaxValue,
						MaxStringContentLength = int.MaxValue, //(DEFAULT = 8192)
						MaxArrayLength = int.MaxValue,
						MaxBytesPerRead = int.MaxValue,
						MaxNameTableCharCount = int.MaxValue
					};

					_basicHttpBinding.Security.Mode = BasicHttpSecurityMode.TransportCredentialOnly;
					_basicHttpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Ntlm;
					_basicHttpBinding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.None;

					return _basicHttpBinding;
				}

			} catch (TortaraException ex) {
				ex.CallStack.Push(CLASS_NAME, methodName);
				throw ex;
			} catch (Microsoft.Data.SqlClient.SqlException ex) {
				throw new TortaraException("", CLASS_NAME, methodName, ex);
			} catch (Exception ex) {
				throw new TortaraException("", CLASS_NAME, methodName, ex);
			}
		}

		/// <summary>
		/// Task.Run starts the audit and does not wait for it, so an exception inside the task
		/// never reaches these catch blocks. Only a failure to start the task does.
		/// </summary>
		private void AuditRunReport() {
			string methodName = "AuditRunReport";
			try {
				var _runTask = Task.Run(() => ReportAuditServiceWrapper.AuditRunReport(_server, RenderParameters.ReportID, this._RptOther3, UserID, overrideAuthToken));
			} catch (TortaraException ex) {
				ex.CallStack.Push(CLASS_NAME, methodName);
				throw ex;
			} catch (Microsoft.Data.SqlClient.SqlException ex) {
				throw new TortaraException("", CLASS_NAME, methodName, ex);
			} catch (Exception ex) {
				throw new TortaraException("", CLASS_NAME, methodName, ex);
			}
		}

		/// <summary>
		/// Dispose only clears the preferences. Calling a render method after Dispose throws when
		/// it reads RenderRequiredPreferences.
		/// </summary>
		public void Dispose() {
			try {
				RenderRequiredPreferences = null;
			} catch (Exception) {
				throw;
			}
		}

	}
}
